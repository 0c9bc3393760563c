using System.Linq.Expressions;
using brirevo;

namespace Produire {
}

using System.Linq.Expressions;

namespace Produire {
}

using System.Windows.Forms;

namespace Produire {
}

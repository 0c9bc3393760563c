using System;
using 演算 = System.Int32;
using System.Windows.Forms;

using brirevo;
namespace 漢語.プロデューレ.窓 {
}

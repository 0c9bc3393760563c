/*
 * Abstract template that derived types implement to create objects and Windows Forms controls from
 * a name and to report their own name.
 */
using System.Windows.Forms;

namespace Produire {
    /// <summary>
    /// Produire 内部からアクセスされるときに使用するテンプレートクラス。
    /// </summary>
    public abstract class PTypeName
    {
        //実装すべきメソッド
        public abstract object CreateObject(string 名前);
        public abstract Control CreateControl(string 名前);
        public abstract string Name { get; }
    }
}

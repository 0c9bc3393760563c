/*
 * Drawing surface contract: callers obtain a Graphics, repaint all or a rectangle, and subscribe
 * to BeforePaint and AfterPaint.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Produire {
    public interface IProduireCanvas {
        Graphics GetCanvas();
        [除外]
        Image CanvasImage { get; set; }
        Color BackColor { get; set; }
        bool Visible { get; set; }
        void Refresh();
        void Invalidate(Rectangle rc);
        void Invalidate();
        event PaintEventHandler AfterPaint;
        event PaintEventHandler BeforePaint;
    }
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Subclasses draw in OnDraw. The graphics field is usable only while a paint is in progress,
    /// since it belongs to that paint's event arguments.
    /// </summary>
    public abstract class DrawingArea : Panel
    {
        protected Graphics graphics;
        protected abstract void OnDraw();

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // This works together with the empty OnPaintBackground: no background is filled,
                // so what lies beneath the panel stays visible.
                cp.ExStyle |= 0x20; //WS_EX_TRANSPARENT - MAKES ANY CONTROL TRANSPARENT!
                return cp;
            }
        }

        /// <summary>
        /// Calling the base here would fill BackColor over the area the transparent style leaves
        /// visible.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Do Nothing. IMPORTANT!
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            graphics = e.Graphics;
            // The quality settings are reapplied on every paint because each paint supplies a
            // fresh Graphics.
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            OnDraw();
        }

        #region DrawText

        protected void DrawText(string text, Point position)
        {
        }

        protected void DrawText(string text, Brush color, Point position)
        {
        }

        protected void DrawText(string text, FontStyle style, Point position)
        {
        }

        protected void DrawText(string text, FontStyle style, Brush color, Point position)
        {
        }

        protected void DrawText(string text, float fontSize, FontStyle style, Brush color, Point position)
        {
        }

        /// <summary>
        /// Desenha um texto na posicao e com o estilo(FontStyle) e a cor especificada
        /// </summary>
        /// <param name="text">Texto</param>
        /// <param name="fontFamily">Nome da Fonte</param>
        /// <param name="fontSize">Tamanho da Fonte</param>
        /// <param name="style">Estilo do texto</param>
        /// <param name="color">Cor do texto</param>
        /// <param name="position">Posicao inicial do texto</param>
        protected void DrawText(string text, string fontFamily, float fontSize, FontStyle style, Brush color, Point position)
        {
            DrawText(graphics, text, fontFamily, fontSize, style, color, position);
        }

        /// <summary>
        /// Desenha um texto na posicao e com o estilo(FontStyle) e a cor especificada
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <param name="text">Texto</param>
        /// <param name="fontFamily">Nome da Fonte</param>
        /// <param name="fontSize">Tamanho da Fonte</param>
        /// <param name="style">Estilo do texto</param>
        /// <param name="color">Cor do texto</param>
        /// <param name="position">Posicao inicial do texto</param>
        public static void DrawText(System.Drawing.Graphics graphics, string text, string fontFamily, float fontSize, FontStyle style, Brush color, Point position)
        {
            Font font = new Font(fontFamily, fontSize, style);
            SizeF tamanho = graphics.MeasureString(text, font);
            // Rounds up so the layout rectangle is never narrower than the measured text;
            // truncating 10.2 to 10 could wrap or clip the last character.
            int w = (int)Math.Ceiling(tamanho.Width);
            int h = (int)Math.Ceiling(tamanho.Height);
            Size size = new Size(w, h);
            Rectangle retangulo = new Rectangle(position, size);
            graphics.DrawString(text, font, color, retangulo);
        }
        #endregion
    }
}

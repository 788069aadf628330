/*
 * Draws an optional image and an optional text caption onto a DrawingArea surface, both anchored
 * at the top-left corner. OnDraw paints the image first, so the caption, drawn afterwards through
 * the base class's DrawText, sits on top of it.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace CysaNor.UI.Desktop.Controls
{
    public class BrivalorDrawing : DrawingArea
    {

        [Category("BRIVALOR")]
        [Bindable(true)]
        [Localizable(true)]
        [Description("Imagem com fundo transparente.")]
        public Image Imagem { get; set; }
        [Category("BRIVALOR")]
        [Description("Fonte do label com fundo transparente")]
        public Font Font { get; set; }
        [Category("BRIVALOR")]
        [Description("Cor da fonte do label com fundo transparente")]
        public Color FontColor { get; set; }
        [Category("BRIVALOR")]
        [Browsable(true)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Texto do label com fundo transparente")]
        public String Caption { get; set; }

        protected override void OnDraw()
        {

            // Imagem de fundo
            if (Imagem != null)
            {
                // The image is drawn at its own pixel size and is not scaled to the control, so a
                // 64x32 image fills the rectangle from (0,0) to (64,32).
                Int32 width
                      = Imagem.Size.Width;
                Int32 height
                      = Imagem.Size.Height;
                Rectangle rect =
                  new Rectangle(0, 0, width, height);
                this.graphics.DrawImage(Imagem, rect);
            }

            // With a caption and no Font set, the system default font is used.
            if (Caption != null)
            {
                Point pt = new Point(0, 0);
                Brush brush = new SolidBrush(this.FontColor);

                // A FontColor that was never assigned stays Color.Empty, so the caption falls back
                // to black.
                if (this.FontColor.IsEmpty)
                {
                    brush = Brushes.Black;
                }
                        var font = this.Font ?? SystemFonts.DefaultFont;
                        // DrawText takes the font as separate name, size and style values, so the
                        // Font is split up here; the caption starts at the same origin as the
                        // image.
                        this.DrawText(this.Caption, font.Name,
                           font.Size, font.Style, brush, pt);            
            }                



        }


    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using USBSpect;

namespace VeltaRo
{
    /// <summary>
    /// Maps dose rates to a green-yellow-red colour gradient and fades the colour as measurement
    /// error rises.
    /// </summary>
    public class ColorManager
    {
        public ColorManager()
        {

        }

        /// <summary>
        /// The responsibility of this method is to generate a list of Color objects which when projected in order linearly onto a 2D plane will form a nice depiction of a color gradient
        /// that should be used to indicate varying thread levels.  The resolution of this gradient, ie how many potential threat colors are in this gradient is defined by Resolution, 
        /// which is a number that gets set through the Resolution property.  Higher resolutions mean more color steps are used which takes more processing time but can result in better accuracy.
        /// </summary>
        IList<Color> _colors;
        PathGradientBrush _pathGradientBrush;
        /// <summary>
        /// A total dose rate at or above this value saturates the total-rate factor.
        /// </summary>
        private double _highDoseRate = 10;  // Artificially high sv rate that indicates a defacto high reading.
        private double _highConfidence = 0.9d;
        private Color _color1 = Color.Green, _color2 = Color.Yellow, _color3 = Color.Red;
        private int _resolution = 100;
        private bool _useSigmaBell = true; // By default use sigma bell shaped colour curve

        public Color Color1
        {
            get { return this._color1; }
            set
            {
                // Any change clears the cached gradient; it is rebuilt on the next read.
                if (this.Color1 != value)
                {
                    this._color1 = value;
                    InvalidateColorGradient();
                }
            }
        }
        public Color Color2
        {
            get { return this._color2; }
            set
            {
                if (this.Color2 != value)
                {
                    this._color2 = value;
                    InvalidateColorGradient();
                }
            }
        }
        public Color Color3
        {
            get { return this._color3; }
            set
            {
                if (this.Color3 != value)
                {
                    this._color3 = value;
                    InvalidateColorGradient();
                }
            }
        }

        public int Resolution
        {
            get { return this._resolution; }
            set
            {
                if (this.Resolution != value)
                {
                    this._resolution = value;
                    InvalidateColorGradient();
                }
            }
        }

        public bool UseSigmaBell
        {
            get { return this._useSigmaBell; }
            set
            {
                if (this.UseSigmaBell != value)
                {
                    this._useSigmaBell = value;
                    InvalidateColorGradient();
                }
            }
        }

        public IList<Color> ColorGradient
        {
            get
            {
                if (_colors == null)
                {
                    CalculateColorGradient();
                }
                return _colors;
            }
        }

        /// <summary>
        /// The brush is only rebuilt when the colours are invalidated. It is kept after the
        /// Graphics object that drew it is no longer used.
        /// </summary>
        public PathGradientBrush GradientBrush
        {
            get
            {
                if (_colors == null)
                {
                    CalculateColorGradient();
                }
                return _pathGradientBrush;
            }
        }
        /// <summary>
        /// Alpha is confidence divided by 0.9, clamped to 0 to 1. Error 10% gives full opacity.
        /// Error 55% gives 0.45/0.9, so alpha is 127. Error 100% or more gives alpha 0.
        /// </summary>
        public Color GetThreatColor(double totalDoseRate, double highestDoseRate, double doseRate, double errorPercentage)
        {
            int indx = GetThreatColorIndex(totalDoseRate, highestDoseRate, doseRate);

            Color color = this.ColorGradient[indx];

            // When lower than high confidence, the total will appear to get closer to gray
            double confidence = 1.0 - (errorPercentage / 100d);
            double factor = Maths.Constrain(confidence / _highConfidence, 0, 1);
            int alpha = (int)(factor * 255);

            Color final = Color.FromArgb(alpha, color);
            return final;
        }

        public int GetThreatColorIndex(double totalDoseRate, double highestDoseRate, double doseRate)
        {
            // Normalise to a value between 0 and 1
            double totalDoseRateFactor = totalDoseRate > _highDoseRate ? totalDoseRate / _highDoseRate : 1;
            double totalDoseRateNormalised = Maths.Constrain(totalDoseRate / _highDoseRate, 0, 1);
            // Below _highDoseRate the factor is 1. Total 5, bin 2, highest 4 gives 0.5*0.5 = 0.25,
            // so index 25 at resolution 100. Above _highDoseRate, normalised becomes
            // doseRate/highest times total/10.
            double normalised = highestDoseRate == 0 ? 0 : totalDoseRateNormalised * (doseRate * totalDoseRateFactor / highestDoseRate);

            int resolution = Resolution;
            // The index is clamped to 0 through Resolution-1, so it is always a valid index into
            // ColorGradient.
            int colorIndx = (int)Maths.Constrain((normalised * resolution), 0, resolution - 1);

            return colorIndx;
        }

        public Color[] GenerateRadBarColors(PelbeTixAnalysis analysis, bool zeroErrors)
        {
            IList<double> doseRates = analysis.RadBarAnalysis.DoseRates;
            IList<double> errors = analysis.RadBarAnalysis.Errors;
            double totalDoseRate = analysis.RadBarAnalysis.TotalDoseRate;
            double highestBinDoseRate = analysis.RadBarAnalysis.HighestBinDoseRate;
            // The band count is D+1, and both lists must hold at least that many entries.
            int radBarBandCount = analysis.RadBarAnalysis.Params.D + 1; // NumBands
            return GenerateRadBarColors(doseRates, errors, totalDoseRate, highestBinDoseRate, radBarBandCount, zeroErrors);
        }

        public Color[] GenerateRadBarColors(IList<double> doseRates, IList<double> errors, double totalDoseRate, double highestBinDoseRate, int radBarBandCount, bool zeroErrors)
        {
            Color[] colors = new Color[radBarBandCount];

            for (int i = 0; i < radBarBandCount; i++)
            {
                double doseRate = doseRates[i];

                // With zeroErrors set, every band is drawn at full opacity.
                double error = zeroErrors ? 0 : errors[i];

                Color threatColor = GetThreatColor(totalDoseRate, highestBinDoseRate, doseRate, error);

                colors[i] = threatColor;                
            }

            return colors;
        }

        private void InvalidateColorGradient()
        {
            _colors = null;
        }

        private void CalculateColorGradient()
        {
            int resolution = Resolution;

            Color[] colors = new Color[resolution];
            if (_pathGradientBrush != null)
                _pathGradientBrush.Dispose();

            // The bitmap is twice Resolution wide so that the sigma-bell path can sample across
            // twice the width.
            Bitmap bmp = new Bitmap(resolution * 2, 1); //size of this can be changed
            Graphics g = System.Drawing.Graphics.FromImage(bmp);
            float rectHeight = 1; //confusingly named, this is the height of the band to be drawn

            //this gets a bit tricky, I bet there's a better way to do all of it
            if (UseSigmaBell)
            {
                // Resolution is doubled here, so the loops below read pixels from a 200-wide strip
                // when Resolution is 100.
                resolution *= 2;
                RectangleF rect = new RectangleF(0, 0, resolution, rectHeight);
                Color c1 = Color1, c2 = Color2, c3 = Color3;
                
                // center colors wrapping from center
                PointF[] points = new PointF[]{
                    new PointF(0,0),new PointF(resolution,0), 
                    new PointF(resolution,rectHeight),new PointF(0,rectHeight)
                };
                PathGradientBrush pgb = new PathGradientBrush(points);
                pgb.SurroundColors = new Color[] {c1, c3};
                pgb.CenterColor = c2;
                pgb.CenterPoint = new PointF(resolution / 2f, 0);
                pgb.WrapMode = WrapMode.Tile;
                pgb.SetSigmaBellShape(1, 1); 
                
                g.FillRectangle(pgb, rect);
                int j = 0;

                // Copy to ensure that the gradient is evenly distributed across 
                // the range of project threat colours.
                for (int i = 0; i < resolution / 2; i += 4)
                {
                    colors[j++] = bmp.GetPixel(i, 0);
                }

                for (double i = resolution / 2; i < resolution * 3 / 4; i++)
                {
                    colors[j++] = bmp.GetPixel((int)i, 0);
                }
                // The three passes give one colour too many when Resolution is 1 or 2 more than a
                // multiple of 4, so the last pass stops when the table is full.
                for (double i = resolution * 3 / 4; i < resolution && j < colors.Length; i += 2)
                {
                    colors[j++] = bmp.GetPixel((int)i, 0);
                }

                _pathGradientBrush = pgb;
            }
            else
            {
                // Default to a basic gradient
                RectangleF rect = new RectangleF(0, 0, resolution, rectHeight);
                Color c1 = Color1, c2 = Color2, c3 = Color3;

                // center colors wrapping from center
                PointF[] points = new PointF[]{
                    new PointF(0,0),new PointF(resolution,0), 
                    new PointF(resolution,rectHeight),new PointF(0,rectHeight)
                };
                PathGradientBrush pgb = new PathGradientBrush(points);
                pgb.SurroundColors = new Color[] { c1, c3 };
                pgb.CenterColor = c2;
                pgb.CenterPoint = new PointF(resolution / 2f, 0);
                pgb.WrapMode = WrapMode.Tile;

                g.FillRectangle(pgb, rect);
                // Without the sigma bell, each pixel of the first Resolution pixels gives one
                // colour.
                for (int i = 0; i < resolution; i++)
                {
                    colors[i] = bmp.GetPixel(i, 0);
                }

                _pathGradientBrush = pgb;
            }

            g.Dispose();
            bmp.Dispose();
            _colors = colors;
        }
    }
}

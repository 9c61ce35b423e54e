using System;

namespace RTGOMGUI
{
    // metal film thickness from the optical density a meter reads through the film (personality 0)
    public class metal_thickness
    {
        // extinction coefficient k of each metal in MetalTypeCB order (Aluminum, Silver, Gold, Copper) at 550 nm
        static readonly double[] extinction = { 6.69, 3.59, 2.36, 2.58 };
        const double wavelengthAngstroms = 5500;

        // Beer-Lambert: OD = log10(e) * (4 * pi * k / wavelength) * thickness, so the thickness in Angstroms
        // is OD * ln(10) * wavelength / (4 * pi * k). A meter code (-500 no 100% level) passes through unchanged.
        public double thickness(double opticalDensity, int metalIndex)
        {
            if (opticalDensity <= -500)
            {
                return opticalDensity;
            }
            return opticalDensity * Math.Log(10) * wavelengthAngstroms / (4 * Math.PI * extinction[metalIndex]);
        }
    }
}

// Plain stand-in for the SharpVectors SVG renderer, which is not served here: it takes the Source and draws nothing.
using System;
using System.Windows.Controls;

namespace SharpVectors.Converters
{
    public class SvgViewbox : Viewbox
    {
        /// <summary>
        /// Only stored here; SharpVectors would load and render this SVG.
        /// </summary>
        public Uri Source { get; set; }
    }
}

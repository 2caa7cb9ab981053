// Stand-in for the Xamarin.FFImageLoading.Transformations package: property holders only,
// no image processing.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public string BorderHexColor { get; set; }
        public double BorderSize { get; set; }
    }

    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }
        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }
    }
}

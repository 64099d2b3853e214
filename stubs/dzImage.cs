// Stands in for the device's image library (dzImage.ImageClass): a picture scaled by a percentage.
using System.Drawing;

namespace dzImage {
	public class ImageClass {
		public Bitmap ZoomImage(Image image, int percent)
		{
			return new Bitmap(image, image.Width * percent / 100, image.Height * percent / 100);
		}
	}
}

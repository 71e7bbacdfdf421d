using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace torneTec.SystemDesk.Components.ARView
{
	/// <summary>
	/// This Image is capable of greying itself out automatically, depending on its IsEnabled state. It uses a FormatConvertedBitmap to convert the original image into a greyscaled image.
	/// </summary>
	public class AutoGreyableImage : Image
	{
		/// <summary>
		/// Static constructor creating the own metadata.
		/// </summary>
		static AutoGreyableImage()
		{
			IsEnabledProperty.OverrideMetadata(typeof(AutoGreyableImage), new FrameworkPropertyMetadata(true, OnAutoGreyScaleImageIsEnabledPropertyChanged));
		}

		/// <summary>
		/// Generates a greyscaled version of the picture on setting the IsEnabled property.
		/// </summary>
		/// <param name="source">Target object</param>
		/// <param name="args">DependencyPropertyChangedEventArgs</param>
		private static void OnAutoGreyScaleImageIsEnabledPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
		{
            AutoGreyableImage autoGreyableImage = source as AutoGreyableImage;
			bool isEnabled = Convert.ToBoolean(args.NewValue);

			if (autoGreyableImage != null)
			{
				if (!isEnabled && autoGreyableImage.Source != null)
				{
					// Reloading from the URI string needs a Source that can be rebuilt from its
					// URI; an image without a Source yet has nothing to grey.
					BitmapImage bitmapImage = new BitmapImage(new Uri(autoGreyableImage.Source.ToString()));
					// Gray32Float drops colour; the original bitmap stays reachable through the
					// converter's Source.
					autoGreyableImage.Source = new FormatConvertedBitmap(bitmapImage, PixelFormats.Gray32Float, null, 0);
					autoGreyableImage.Opacity = 0.6;
					// Greyscale loses alpha, so the original image serves as an opacity mask to
					// keep transparent areas clear.
					autoGreyableImage.OpacityMask = new ImageBrush(bitmapImage);
				}
				else if (autoGreyableImage.Source is FormatConvertedBitmap greyedBitmap)
				{
					// Only a greyed image is restored; one that was never greyed keeps its Source.
					autoGreyableImage.Source = greyedBitmap.Source;
					autoGreyableImage.Opacity = 1;
					autoGreyableImage.OpacityMask = null;
				}
			}
		}
	}
}

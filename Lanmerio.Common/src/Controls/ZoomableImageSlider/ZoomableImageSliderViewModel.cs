/*
 * Empty screen view model; all of its behaviour comes from ScreenViewModel.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Controls.ZoomableImageSlider
{
	public class ZoomableImageSliderViewModel : ScreenViewModel
	{
	}
}

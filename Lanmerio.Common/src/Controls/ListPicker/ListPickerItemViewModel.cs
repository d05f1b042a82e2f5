/*
 * Holds one picker row's text and a mutable selection flag that the picker rewrites.
 */
namespace Lanmerio.Common.Controls.ListPicker
{
  public class ListPickerItemViewModel
  {
    public ListPickerItemViewModel(
      string text,
      bool selected)
    {
      Text = text;
      Selected = selected;
    }

    public string Text { get; }

    public bool Selected { get; set; }
  }
}

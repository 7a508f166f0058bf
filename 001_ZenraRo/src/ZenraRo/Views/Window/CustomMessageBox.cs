/*
 * Builds and shows a MessageBoxWindow for a message, an icon choice and a button set, then returns
 * the result read back from the window. Every number that decides icon selection and button
 * visibility is read from ResourceBlob at a fixed offset, and each icon text comes from
 * StringBlob.
 */
using Markers;
using System.Windows;

#nullable disable
namespace ZenraRo.Views.Window
{
  public class CustomMessageBox
  {
    public CustomMessageBox()
    {
    }

    public static CustomMessageBoxResult Show(string messageBoxText, CustomMessageBoxButton messageBoxButton, CustomMessageBoxIcon messageBoxImage)
    {
      MessageBoxWindow window = SingletonHolder004.Invoke();
      WindowOwnerSetter.Call(window, Orbit.Call(Estate.Invoke()));
      Talus.Call(window, ResourceBlob.ReadInt32(124) != 0);
      SingletonMarker042.Call(window, messageBoxText);
      // The icon value is shifted by the number at offset 128. That number plus 1 selects string
      // 742, plus 0 or 2 selects string 783, and any other value skips the Cobalt call entirely.
      switch ((int) messageBoxImage - ResourceBlob.ReadInt32(128))
      {
        case 1:
          Cobalt.Call(window, StringBlob.ReadString(742));
          break;
        case 0:
        case 2:
          Cobalt.Call(window, StringBlob.ReadString(783));
          break;
      }
      // Each button set shows or hides its buttons using values from the blob, cast through byte
      // to Visibility. An unknown set gets the same single Sentinel07 call as OK.
      switch (messageBoxButton)
      {
        case CustomMessageBoxButton.OK:
          Sentinel07.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(132));
          break;
        case CustomMessageBoxButton.OKCancel:
          Sentinel07.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(136));
          Jet.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(140));
          break;
        case CustomMessageBoxButton.YesNo:
          SingletonHolder081.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(144));
          Lumen.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(148));
          break;
        case CustomMessageBoxButton.YesNoCancel:
          SingletonHolder081.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(152));
          Lumen.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(156));
          Jet.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(160));
          break;
        default:
          Sentinel07.Call(window, (Visibility) (byte) ResourceBlob.ReadInt32(164));
          break;
      }
      Summit.Call(window);
      // Summit runs before the result is read, so the returned value is whatever the window holds
      // after that call.
      return SingletonHolder056.Call(window);
    }
  }
}

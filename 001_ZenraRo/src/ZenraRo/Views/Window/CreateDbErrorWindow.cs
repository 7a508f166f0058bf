using Markers;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

#nullable disable
namespace ZenraRo.Views.Window
{
  public class CreateDbErrorWindow : 
    MetroWindow,
    IComponentConnector
  {
    internal Button btn_Confirm;
    private bool _contentLoaded;

    public CreateDbErrorWindow()
    {
      SingletonMarker071.Invoke((object) this);
    }

    private void btn_Confirm_Click(object sender, RoutedEventArgs e)
    {
      Sentinel44.Invoke((object) this);
    }

    private void Hyperlink_Click(object sender, RoutedEventArgs e)
    {
      string str = StringBlob.ReadString(460);
      str = Yonder.Call(Yonder.Call(str, StringBlob.ReadString(581), StringBlob.ReadString(584)), StringBlob.ReadString(589), StringBlob.ReadString(592));
      try
      {
        ProcessStartInfo startInfo = Mist.Invoke(StringBlob.ReadString(599), Quartz2.Invoke(StringBlob.ReadString(606), str));
        Kindle2.Call(startInfo, ResourceBlob.ReadInt32(96) != 0);
        SingletonMarker063.Call(startInfo, ResourceBlob.ReadInt32(100) != 0);
        SingletonMarker003.Invoke(startInfo);
      }
      catch
      {
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = ResourceBlob.ReadInt32(104) != 0;
      SingletonMarker051.Invoke((object) this, Pebble2.Invoke(StringBlob.ReadString(625), (UriKind) ResourceBlob.ReadInt32(108)));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      if (connectionId == ResourceBlob.ReadInt32(112))
      {
        SingletonHolder059.Call(HyperlinkCaster.Cast(target), new RoutedEventHandler(this.Hyperlink_Click));
      }
      else if (connectionId == ResourceBlob.ReadInt32(116))
      {
        this.btn_Confirm = ButtonCaster.Cast(target);
        Indigo2.Call(this.btn_Confirm, new RoutedEventHandler(this.btn_Confirm_Click));
      }
      else
      {
        this._contentLoaded = ResourceBlob.ReadInt32(120) != 0;
      }
    }
  }
}

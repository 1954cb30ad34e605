using System;

namespace dorriLia
{
  /// <summary>
  /// Lua Komponent zur Fernsteuerung der AWS3-Anwendung
  /// </summary>
  
  public class ApplicationControl : IApplicationControl
  {
    /// <summary>
    /// Static, so every instance shares one control set; while it is null, connect and disconnect
    /// do nothing.
    /// </summary>
    public static ICommonControls CommonControlsInterface { get; set; }

    /// <summary>
    /// Execute action - in form of an external function call, see remarks
    /// </summary>
    /// <param name="commandString"></param>
    /// <remarks>This function is the target for external function calls in scripts. Known commands are
    /// "Connection.Device.Connect" and "Connection.Device.Disconnect"; all others are ignored.
    /// </remarks>
    public void Set(string commandString)
    {
      // Matching is exact and case-sensitive; unknown, empty or null commands fall through without
      // error.
      switch (commandString)
      {
        case "Connection.Device.Connect":
          Connection_Device_Connect();
          break;
        case "Connection.Device.Disconnect":
          Connection_Device_Disconnect();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Reading values is not supported; any call throws.
    /// </summary>
    public object Get(string commandString)
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Open the device port.
    /// </summary>
    private void Connection_Device_Connect()
    {
      if (CommonControlsInterface != null)
      {
        CommonControlsInterface.DevicePort.Open();
      }
    }
    private void Connection_Device_Disconnect()
    {
      if (CommonControlsInterface != null)
      {
        CommonControlsInterface.DevicePort.Close();
      }
    }
  }
}

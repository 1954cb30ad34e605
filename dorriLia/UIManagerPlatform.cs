using drameNia.Data;
using drameNia.SequenceControl;
using DebuggerScript;

namespace dorriLia
{
  /// <summary>
  /// AW-tools UI manager platform
  /// </summary>
  /// <remarks>Wires the script decoder, sequence controller and system variables to the common controls</remarks>
  public class UIManagerPlatform
  {
    /// <summary>
    /// Common ui controls interface
    /// </summary>
    /// <remarks>Interface to AWT-common common-controls</remarks>
    public ICommonControls CommonControlsInterface;
    /// <summary>
    /// Sequence Controller Interface
    /// </summary>
    /// <remarks>Interface to AWT-ScriptParser Platform</remarks>
    public ISequenceController SequenceControllerInterface { get; private set; }
    /// <summary>
    /// Script decoder interface
    /// </summary>
    /// <remarks>Interface to AWT-ScriptDecoder Platform</remarks>
    public ScriptDecoderCustom ScriptDecoderInterface { get; private set; }
    /// <summary>
    /// System Variables interface
    /// </summary>
    /// <remarks>Interface to AWT-System-Variables Platform</remarks>
    public SystemVariables VarsSystem { get; private set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commonControlsInterface">Common-control-interface which to use</param>
    public UIManagerPlatform(ICommonControls commonControlsInterface)
    {
      // The field is assigned first because the delegate below reads it when a script calls it,
      // and the data socket is taken from it further down.
      this.CommonControlsInterface = commonControlsInterface;
      // Forwards every external function name from a script to ApplicationControl.Set and always
      // answers with the default response flags, whatever the command did.
      ScriptParserDelegate scriptDecoderCustomExternalFunction = (externalParseFunctionName) => 
      {
        CommonControlsInterface.ApplicationControl.Set(externalParseFunctionName);
        return default(ScriptDecoderResponseFlags);
      };
      // The controller and decoder must exist before the hook-up below, which hands the same
      // instances to both the decoder and the system variables.
      SequenceControllerInterface = new SequenceController();
      ScriptDecoderInterface = new ScriptDecoderCustom();

      VarsSystem = new SystemVariables();
      // hook to device-communications
      ScriptDecoderInterface.DataSocket = CommonControlsInterface.DataSocket;
      ScriptDecoderInterface.ExternalFunctionCallDelegate = scriptDecoderCustomExternalFunction;
      ScriptDecoderInterface.SequenceController = SequenceControllerInterface;

      // hook Variables and vars-system
      VarsSystem.ScriptDecoderInterface = ScriptDecoderInterface;
      // System variables share the controller and decoder created here rather than owning their
      // own.
      VarsSystem.SequenceControllerInterface = SequenceControllerInterface;
      VarsSystem.CommonControlsInterface = CommonControlsInterface;
    }
  }
}

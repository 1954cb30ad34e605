/*
 * Publishes a fixed table of named system variables whose reads and writes run code instead of
 * holding plain values. Each entry pairs a name with an optional setter callback and an optional
 * getter callback, and all entries are built once in the constructor. Writing some variables
 * triggers an action, such as application control, a shell command, an event log entry or a
 * decoded sequencer line. Reading others reports state, either from fields that earlier writes
 * filled (the last exit code or the last decode result) or by querying the host interfaces. The
 * three public interface fields are expected to be assigned after construction, and until then the
 * callbacks that check them do nothing or return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorriLia
{
    /// <summary>
    /// 
    /// </summary>
    public class SystemVariables
    {
        #region Properties
        /// <summary>
        /// 
        /// </summary>
        public XmlDescriptors.IValueContainerList VarsList { get; private set; }
        #endregion
        #region Fields
        /// <summary>
        /// 
        /// </summary>
        private DebuggerScript.ScriptDecoderResponseFlags fSequencerCommandResult;
        /// <summary>
        /// 
        /// </summary>
        private int fCommandLineLastExitCode;
        /// <summary>
        /// 
        /// </summary>
        private UInt32 fCurrentDeviceFirmwareVersion;
        /// <summary>
        /// 
        /// </summary>
        private UInt32 fCurrentDeviceFirmwareCrc;
        /// <summary>
        /// 
        /// </summary>
        public drameNia.SequenceControl.ISequenceController SequenceControllerInterface;
        /// <summary>
        /// 
        /// </summary>
        public DebuggerScript.IScriptDecoder ScriptDecoderInterface;
        /// <summary>
        /// 
        /// </summary>
        public ICommonControls CommonControlsInterface;
        /// <summary>
        /// 
        /// </summary>
        private IDictionary<string, XmlDescriptors.IValueContainer> VarsMapping;
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public SystemVariables()
        {
            // The table is built in the constructor, so VarsList is available as soon as the
            // object exists, even before the interface fields are set.
            CreateVariables();
        }

        private void CreateVariables()
        {
            // Each entry takes a name, a setter and a getter, and a null in either slot means no
            // callback for that direction; the CURRENT_DEVICE entries pass null for both. The
            // array holds 20 entries: nine application, three sequencer and eight device.
            XmlDescriptors.IValueContainer[] VarsArray = {
                
                //-------------------------------------------------------------
                // Interface
                //-------------------------------------------------------------
                new XmlDescriptors.SystemVariable<string>( "APPLICATION.CONTROL", SYS_VAR_SET_APPLICATION_CONTROL, null ),
                new XmlDescriptors.SystemVariable<string>( "APPLICATION.COMMAND_LINE", SYS_VAR_SET_APPLICATION_COMMAND_LINE, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "APPLICATION.COMMAND_LINE_EXIT_CODE", null, SYS_VAR_GET_APPLICATION_COMMAND_LINE_EXIT_CODE ),
                new XmlDescriptors.SystemVariable<UInt32>( "APPLICATION.STATUS.DEVICE_CONNECTED", null, SYS_VAR_GET_APPLICATION_STATUS_DEVICE_CONNECTED ),
                new XmlDescriptors.SystemVariable<UInt32>( "APPLICATION.STATUS.SERVER_CONNECTED", null, SYS_VAR_GET_APPLICATION_STATUS_SERVER_CONNECTED ),
                new XmlDescriptors.SystemVariable<string>( "APPLICATION.EVENT_LOG.MSG_INFO", SYS_VAR_SET_APPLICATION_EVENT_LOG_INFO, null ),
                new XmlDescriptors.SystemVariable<string>( "APPLICATION.EVENT_LOG.MSG_WARNING", SYS_VAR_SET_APPLICATION_EVENT_LOG_WARNING, null ),
                new XmlDescriptors.SystemVariable<string>( "APPLICATION.EVENT_LOG.MSG_ERROR", SYS_VAR_SET_APPLICATION_EVENT_LOG_ERROR, null ),
                new XmlDescriptors.SystemVariable<string>( "APPLICATION.EVENT_LOG.MSG_DEBUG", SYS_VAR_SET_APPLICATION_EVENT_LOG_DEBUG, null ),

                //-------------------------------------------------------------
                // Sequencer
                //-------------------------------------------------------------
                new XmlDescriptors.SystemVariable<string>( "SEQUENCER.COMMAND", SYS_VAR_SET_SEQUENCER_COMMAND, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "SEQUENCER.COMMAND_RESULT", null, SYS_VAR_GET_SEQUENCER_COMMAND_RESULT ),
                new XmlDescriptors.SystemVariable<UInt32>( "SEQUENCER.STATUS.IDLE_TIME", null, SYS_VAR_GET_SEQUENCER_STATUS_IDLE_TIME ),

                //-------------------------------------------------------------
                // Device
                //-------------------------------------------------------------
                new XmlDescriptors.SystemVariable<UInt32>( "CURRENT_DEVICE.ITEM_NUMBER", null, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "CURRENT_DEVICE.DATE_CODE", null, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "CURRENT_DEVICE.SERIAL_NUMBER", null, null ),
                new XmlDescriptors.SystemVariable<string>( "CURRENT_DEVICE.SERIAL_NUMBER_PREFIX", null, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "CURRENT_DEVICE.SERIAL_NUMBER_PREFIX_CODE", null, null ),
                new XmlDescriptors.SystemVariable<string>( "CURRENT_DEVICE_COMPONENT.NAME", null, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "CURRENT_DEVICE_COMPONENT.FIRMWARE_VERSION", null, null ),
                new XmlDescriptors.SystemVariable<UInt32>( "CURRENT_DEVICE_COMPONENT.FIRMWARE_CRC", null, null )
            };

            // VarsList exposes the same entries in their array order, while VarsMapping indexes
            // them by name.
            VarsList = new XmlDescriptors.SystemVariableList(VarsArray);
            // The capacity is set to the entry count, 20, so the dictionary does not need to grow
            // while it is filled.
            VarsMapping = new Dictionary<string, XmlDescriptors.IValueContainer>(VarsArray.Count());          
            foreach (var varItem in VarsArray)
            {
                // Dictionary.Add throws ArgumentException on a duplicate key, so every name in the
                // array must be unique or construction fails.
                VarsMapping.Add( new KeyValuePair<string, XmlDescriptors.IValueContainer>( varItem.Name, varItem ) );
            }
        }

        #region Sys Var
        private void SYS_VAR_SET_APPLICATION_CONTROL(string value)
        {
            if (CommonControlsInterface != null)
            {
                CommonControlsInterface.ApplicationControl.Set(value);
            }
        }
        /// <summary>
        /// Writing a value runs it as a shell command and blocks the writing thread until the
        /// command exits, then records the exit code for APPLICATION.COMMAND_LINE_EXIT_CODE.
        /// </summary>
        private void SYS_VAR_SET_APPLICATION_COMMAND_LINE(string value)
        {
            // Start the child process.
            System.Diagnostics.Process p = new System.Diagnostics.Process();

            p.StartInfo = new System.Diagnostics.ProcessStartInfo();
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.FileName = "CMD.exe";
            // The /C switch makes CMD.exe run the given text and then terminate, which lets
            // WaitForExit return.
            p.StartInfo.Arguments = "/C " + value;
            // The console window is started hidden, so the user sees no window while the command
            // runs.
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            p.Start();
            p.WaitForExit();
            // ExitCode can only be read after WaitForExit, and before Dispose releases the
            // process.
            fCommandLineLastExitCode = p.ExitCode;
            p.Dispose();
        }
        private UInt32 SYS_VAR_GET_APPLICATION_COMMAND_LINE_EXIT_CODE()
        {
            // The int exit code is reinterpreted as unsigned, so an exit code of -1 reads as
            // 4294967295, and before any command has run the value reads as 0.
            return (UInt32)fCommandLineLastExitCode;
        }
        private UInt32 SYS_VAR_GET_APPLICATION_STATUS_DEVICE_CONNECTED()
        {
            if ( CommonControlsInterface != null )
            {
                // Only the Enabled port state counts as connected, and every other state reports
                // 0.
                return ( CommonControlsInterface.DevicePort.Status.State == ComDriver.PortState.Enabled )
                    ? (UInt32)1
                    : (UInt32)0;
            }
            return 0;
        }
        private UInt32 SYS_VAR_GET_APPLICATION_STATUS_SERVER_CONNECTED()
        {
            if (CommonControlsInterface != null)
            {
                // The server port is checked the same way as the device port, giving 1 for Enabled
                // and 0 otherwise.
                return (CommonControlsInterface.ServerPort.Status.State == ComDriver.PortState.Enabled)
                    ? (UInt32)1
                    : (UInt32)0;
            }
            return 0;
        }
        private void SYS_VAR_SET_APPLICATION_EVENT_LOG_INFO(string value)
        {
            if (CommonControlsInterface.EventLog != null)
            {
                // The four event log setters differ only in the entry level, and each one adds a
                // single entry holding the written text.
                CommonControlsInterface.EventLog.AddEntry(new drameNia.Data.EventLogEntry(value, drameNia.Data.EventLogEntry.EntryLevel.Information));
            }
        }
        private void SYS_VAR_SET_APPLICATION_EVENT_LOG_WARNING(string value)
        {
            if (CommonControlsInterface.EventLog != null)
            {
                CommonControlsInterface.EventLog.AddEntry(new drameNia.Data.EventLogEntry(value, drameNia.Data.EventLogEntry.EntryLevel.Warning));
            }
        }
        private void SYS_VAR_SET_APPLICATION_EVENT_LOG_ERROR(string value)
        {
            if (CommonControlsInterface.EventLog != null)
            {
                CommonControlsInterface.EventLog.AddEntry(new drameNia.Data.EventLogEntry(value, drameNia.Data.EventLogEntry.EntryLevel.Error));
            }
        }
        private void SYS_VAR_SET_APPLICATION_EVENT_LOG_DEBUG(string value)
        {
            if (CommonControlsInterface.EventLog != null)
            {
                CommonControlsInterface.EventLog.AddEntry(new drameNia.Data.EventLogEntry(value, drameNia.Data.EventLogEntry.EntryLevel.Debug));
            }
        }
        #endregion
        #region Sequencer Var
        private void SYS_VAR_SET_SEQUENCER_COMMAND(string value)
        {
            if (ScriptDecoderInterface != null)
            {
                // The decoder's flags are stored so that a later read of SEQUENCER.COMMAND_RESULT
                // can return them; with a ScriptDecoderCustom as decoder, writing "#STOP" stores
                // StopWait. When no decoder is set, the previous result is kept.
                fSequencerCommandResult = ScriptDecoderInterface.DecodeLine(value);
            }
        }
        private UInt32 SYS_VAR_GET_SEQUENCER_COMMAND_RESULT()
        {
            // The flags enum is returned as its numeric value, and before any command has been
            // decoded it is the enum's zero value.
            return (UInt32)fSequencerCommandResult;
        }
        private UInt32 SYS_VAR_GET_SEQUENCER_STATUS_IDLE_TIME()
        {
            if (SequenceControllerInterface != null)
            {
                // The controller's idle time is converted to UInt32, and the result is 0 while no
                // controller is assigned.
                return (UInt32)SequenceControllerInterface.Status.IdleTime;
            }
            return 0;
        }
        #endregion        
    }
}

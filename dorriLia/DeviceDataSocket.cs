/*
 * Moves text between a device link and its listeners. Incoming strings are parsed into variable
 * entries where possible and passed to variable or raw-data subscribers. Outgoing data, variable
 * set strings and variable query strings all go through the single DataSender delegate, so nothing
 * is sent while it is unset.
 */
using System;
using drameNia.Data;
using drameNia.Exceptions;

namespace dorriLia
{
  /// <summary>
  /// Implementation of a communication protocol towards external devices
  /// </summary>
  class DeviceDataSocket : IDataSocket, IVarsCom, IDataCom, IScriptSequencer
  {
    #region IDataSocket Members
    public event DataReceiveHandler OnDataReceive;
    public event VarsReceiveHandler OnVarReceive;

    public DataSendRoutine DataSender;
    public void DataReceive(String receivedData)
    {
      VarsEntry varEntry = VarsEntryParser.ParseData(receivedData);
      // When no one subscribes to OnVarReceive, even a parsed entry falls back to OnDataReceive as
      // the raw string.
      if ((OnVarReceive != null) && (varEntry != null))
      {
        OnVarReceive(varEntry);
      }
      else if (OnDataReceive != null)
      {
        OnDataReceive(receivedData);
      }
    }

    #endregion

    #region IDataCom Members

    public void DataSend(string data)
    {
      if (DataSender != null)
        DataSender(data);
    }

    #endregion

    #region IVarsCom Members
    public void VarsSend(IVarsEntry var)
    {
      String toSend = var.ToSetString();
      // An empty or null set string is dropped and not sent.
      if ((DataSender != null) && (!string.IsNullOrEmpty(toSend)))
        DataSender(toSend);
    }

    public void VarsQuery(IVarsEntry var)
    {
      String toSend = var.ToQueryString();
      if ((DataSender != null) && (!string.IsNullOrEmpty(toSend)))
        DataSender(toSend);
    }

    #endregion
  }
}

// Device stand-in (stubs/): a small TCP server on 127.0.0.1 that does what the device does for dorriLia.
// It keeps registers, indexed registers and variables, takes the set and query text that VarsEntry.ToSetString /
// ToQueryString and XmlElementDescriptor_Action send, and answers with lines in the VarsEntry.ToResponseString form.
// Usage: mono DeviceStandIn.exe <port> [request=response ...]   (port 0 picks a free one; the pairs give a
// variable's response name where it differs from the name it is set and queried by)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace DeviceStandIn
{
  class Program
  {
    // one command: index list "1,2,", optional value (number or "text") and the command name
    static readonly Regex Command = new Regex(@"\G\s*((?:\d+,)*)(\d+|""[^""]*"")?([^\d,""\s]+)\s*");

    // device memory, keyed by the response text before the value: "ADBG16\r\nDDBG", "SYdai1,2,", "Name1,"
    static readonly Dictionary<string, object> Memory = new Dictionary<string, object>();

    // variable request name -> response name; a name not listed answers under itself
    static readonly Dictionary<string, string> ResponseNames = new Dictionary<string, string>();

    static void Main(string[] args)
    {
      for (int i = 1; i < args.Length; i++)
      {
        string[] pair = args[i].Split('=');
        ResponseNames[pair[0]] = pair[1];
      }

      TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
      listener.Start();
      Console.WriteLine("Device stand-in listening on " + listener.LocalEndpoint);
      while (true)
      {
        TcpClient client = listener.AcceptTcpClient();
        new Thread(() => Serve(client)) { IsBackground = true }.Start();
      }
    }

    /// <summary>
    /// Serves one client: each block of text read is run and answered at once; the debug address is per client.
    /// </summary>
    static void Serve(TcpClient client)
    {
      string peer = client.Client.RemoteEndPoint.ToString();
      Console.WriteLine(peer + " connected");
      uint address = 0;
      byte[] buffer = new byte[4096];
      int count;
      try
      {
        using (client)
        {
          NetworkStream stream = client.GetStream();
          while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
          {
            string text = Encoding.ASCII.GetString(buffer, 0, count).Trim();
            Console.WriteLine(peer + " < " + text.Replace("\r\n", " ").Replace("\n", " "));
            string answer;
            lock (Memory)
            {
              answer = Execute(text, ref address);
            }
            if (answer.Length > 0)
            {
              Console.Write(peer + " > " + answer.Replace("\r\n", " ").TrimEnd() + Environment.NewLine);
              byte[] data = Encoding.ASCII.GetBytes(answer);
              stream.Write(data, 0, data.Length);
            }
          }
        }
      }
      catch (IOException)
      {
      }
      Console.WriteLine(peer + " disconnected");
    }

    /// <summary>
    /// Runs the commands in the text and returns the response lines of everything they read or wrote.
    /// </summary>
    static string Execute(string text, ref uint address)
    {
      List<string> touched = new List<string>();
      Match m;
      for (int position = 0; position < text.Length; position += m.Length)
      {
        m = Command.Match(text, position);
        if (!m.Success)
        {
          Console.WriteLine("  not understood: " + text.Substring(position));
          break;
        }
        string indexes = m.Groups[1].Value;
        string name = m.Groups[3].Value;
        string key;
        try
        {
          object value = !m.Groups[2].Success ? null : m.Groups[2].Value.StartsWith("\"") ?
            (object)m.Groups[2].Value.Trim('"') : UInt32.Parse(m.Groups[2].Value);
          switch (name)
          {
            case "@":   // set the debug address; "@>" also queries it
            case "@>":
              address = value != null ? (uint)value : address;
              if (name == "@")
                continue;
              key = RegisterKey(address);
              break;
            case ">":   // write the register at the debug address; without a value, query it
              key = RegisterKey(address);
              if (value != null)
                Memory[key] = (uint)value;
              break;
            case "-":   // reset / set the bits of a mask in the register at the debug address
              key = RegisterKey(address);
              Memory[key] = Read(key) & ~(uint)value;
              break;
            case "+":
              key = RegisterKey(address);
              Memory[key] = Read(key) | (uint)value;
              break;
            case "SYdai":   // indexed register: write, or query without a value
              key = "SYdai" + indexes;
              if (value != null)
                Memory[key] = (uint)value;
              break;
            case "SYani":
              key = "SYdai" + indexes;
              Memory[key] = Read(key) & ~(uint)value;
              break;
            case "SYori":
              key = "SYdai" + indexes;
              Memory[key] = Read(key) | (uint)value;
              break;
            default:    // variable: set, or query without a value; answered under its response name
              string response;
              key = (ResponseNames.TryGetValue(name, out response) ? response : name) + indexes;
              if (value != null)
                Memory[key] = value;
              break;
          }
        }
        catch (Exception e)
        {
          Console.WriteLine("  not understood: " + m.Value + " (" + e.Message + ")");
          continue;
        }
        if (!touched.Contains(key))
          touched.Add(key);
      }

      string answer = string.Empty;
      object stored;
      foreach (string key in touched)
        answer += key + (!Memory.TryGetValue(key, out stored) ? "0" : stored is string ? "\"" + stored + "\"" : stored) + "\r\n";
      return answer;
    }

    static string RegisterKey(uint address)
    {
      return "ADBG" + address + "\r\nDDBG";
    }

    static uint Read(string key)
    {
      object value;
      return Memory.TryGetValue(key, out value) && value is uint ? (uint)value : 0u;
    }
  }
}

// Stands in for the LPhal service (the pen hardware abstraction layer with its USB driver): a TCP
// service on 127.0.0.1:3715 that lists the docked simulated pens and reports their docking and
// undocking (the "docked" file of each pen folder, see ../EvmetixLorretro/README.md).
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evmetix.Simulation;

namespace Evmetix.Phal
{
    public class Service
    {
        public const int Port = 3715;

        private readonly ArrayList m_subscribers = ArrayList.Synchronized(new ArrayList());
        private Hashtable m_docked = new Hashtable();

        public static int Main(string[] args)
        {
            Service service = new Service();
            TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Console.WriteLine("LPhal listening on 127.0.0.1:{0}, pens in {1}", Port, PenFolders.Root);
            service.m_docked = Docked();
            new Thread(new ThreadStart(service.Watch)) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(new ParameterizedThreadStart(service.Serve)) { IsBackground = true }.Start(client);
            }
        }

        private static Hashtable Docked()
        {
            Hashtable docked = new Hashtable();
            foreach (SimulatedPen pen in PenFolders.All())
                if (pen.Docked) docked[pen.SerialText] = pen.Header;
            return docked;
        }

        /// <summary>A message about a pen: its kind, then its header as read when it docked.</summary>
        private static string Describe(string kind, string header)
        {
            return kind + header;
        }

        /// <summary>Reads the commands of one client, separated by \0: a subscription, LIST.</summary>
        private void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            NetworkStream stream = client.GetStream();
            StringBuilder pending = new StringBuilder();
            byte[] buffer = new byte[4096];
            try
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(Encoding.ASCII.GetString(buffer, 0, read));
                    string text = pending.ToString();
                    int end;
                    while ((end = text.IndexOf('\0')) >= 0)
                    {
                        string command = text.Substring(0, end);
                        text = text.Substring(end + 1);
                        if (command.StartsWith("RVA1") && command.IndexOf("subscribe=RVP") >= 0)
                        {
                            m_subscribers.Add(stream);
                        }
                        else if (command == "LIST")
                        {
                            StringBuilder reply = new StringBuilder();
                            foreach (SimulatedPen pen in PenFolders.All())
                                if (pen.Docked) reply.Append(Describe("LISTED", pen.Header));
                            Send(stream, reply.ToString());
                        }
                    }
                    pending = new StringBuilder(text);
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                m_subscribers.Remove(stream);
                client.Close();
            }
        }

        private void Send(NetworkStream stream, string message)
        {
            if (message.Length == 0) return;
            byte[] bytes = Encoding.ASCII.GetBytes(message);
            lock (stream)
                stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reports every change of the docked pens to the subscribed clients.</summary>
        private void Watch()
        {
            while (true)
            {
                Thread.Sleep(500);
                Hashtable now;
                try { now = Docked(); }
                catch (IOException) { continue; }
                StringBuilder changes = new StringBuilder();
                foreach (string id in m_docked.Keys)
                    if (!now.ContainsKey(id)) changes.Append(Describe("DISCONNECT", (string)m_docked[id]));
                foreach (string id in now.Keys)
                    if (!m_docked.ContainsKey(id)) changes.Append(Describe("CONNECT", (string)now[id]));
                m_docked = now;
                if (changes.Length == 0) continue;
                Console.WriteLine(changes.ToString().Replace("\0", "\n").Replace("\r\n", " "));
                foreach (NetworkStream stream in m_subscribers.ToArray())
                {
                    try { Send(stream, changes.ToString()); }
                    catch (IOException) { m_subscribers.Remove(stream); }
                    catch (ObjectDisposedException) { m_subscribers.Remove(stream); }
                }
            }
        }
    }
}

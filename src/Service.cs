using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// TCP connection to the game server (networked mode). A frame is an int32 length (of what
/// follows it), an int32 message id (a CmdCode) and the protobuf body, the ints big-endian.
/// Sends go out through AsynThread; a reader thread queues each message for MainController.
/// A failed or closed connection is logged as an error and no more.
/// </summary>
public class Service : Singleton<Service>
{
    private TcpClient mClient;
    private NetworkStream mStream;

    /// <summary>
    /// Connects to ip:port, unless connected already, and starts reading; false (with the error
    /// logged) when it fails.
    /// </summary>
    public bool Connect(string ip, int port)
    {
        if (mClient != null)
        {
            return true;
        }
        TcpClient client = new TcpClient();
        try
        {
            client.Connect(ip, port);
        }
        catch (Exception ex)
        {
            client.Close();
            Debug.LogError("Service: cannot connect to " + ip + ":" + port + ": " + ex.Message);
            return false;
        }
        mClient = client;
        mStream = client.GetStream();
        NetworkStream stream = mStream;
        System.Threading.Thread reader = new System.Threading.Thread(() => Read(stream));
        reader.IsBackground = true;
        reader.Start();
        Debug.Log("Service: connected to " + ip + ":" + port);
        return true;
    }

    /// <summary>
    /// Frames msg under cmdCode and sends it on the send thread.
    /// </summary>
    public void Send(Proto_JavaNet.CmdCode cmdCode, object msg)
    {
        byte[] frame = Frame((int)cmdCode, msg);
        NetworkStream stream = mStream;
        Singleton<AsynThread>.Instance.Post(() =>
        {
            if (stream == null)
            {
                Debug.LogError("Service: not connected, " + cmdCode + " not sent");
                return;
            }
            try
            {
                stream.Write(frame, 0, frame.Length);
            }
            catch (Exception ex)
            {
                Debug.LogError("Service: sending " + cmdCode + " failed: " + ex.Message);
            }
        });
    }

    public static byte[] Frame(int msgID, object msg)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ms.SetLength(8);
            ms.Position = 8;
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            byte[] frame = ms.ToArray();
            BinaryPrimitives.WriteInt32BigEndian(frame, frame.Length - 4);
            BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(frame, 4, 4), msgID);
            return frame;
        }
    }

    /// <summary>
    /// Reads one whole frame, however the bytes arrive; null at the end of the stream.
    /// </summary>
    public static CNetRecvMsg ReadFrame(Stream stream)
    {
        byte[] head = new byte[8];
        if (stream.ReadAtLeast(head, 8, false) < 8)
        {
            return null;
        }
        byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(head) - 4];
        stream.ReadExactly(body);
        return new CNetRecvMsg(BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(head, 4, 4)), body);
    }

    private void Read(NetworkStream stream)
    {
        string error = "the server closed the connection";
        try
        {
            CNetRecvMsg msg;
            while ((msg = ReadFrame(stream)) != null)
            {
                MainController.ReceiveMessage(msg);
            }
        }
        catch (Exception ex)
        {
            error = ex.Message;
        }
        // Close drops the stream first: a connection closed by the game is no error.
        if (stream == mStream)
        {
            Debug.LogError("Service: connection lost: " + error);
        }
    }

    /// <summary>
    /// Closes the connection.
    /// </summary>
    public void Close()
    {
        if (mClient == null)
        {
            return;
        }
        mStream = null;
        mClient.Close();
        mClient = null;
        Debug.Log("Service: closed");
    }
}

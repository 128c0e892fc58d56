using System.IO;

/// <summary>
/// One received message: its id (a CmdCode) and its protobuf body.
/// </summary>
public class CNetRecvMsg
{
    public int m_nMsgID;
    public byte[] m_Data;

    public CNetRecvMsg(int nMsgID, byte[] data)
    {
        this.m_nMsgID = nMsgID;
        this.m_Data = data;
    }

    /// <summary>
    /// Reads the body as the Proto_JavaNet message T; an empty body gives a message with defaults.
    /// </summary>
    public T DeSerializeProtocol<T>()
    {
        using (MemoryStream ms = new MemoryStream(this.m_Data ?? new byte[0]))
        {
            return ProtoBuf.Serializer.Deserialize<T>(ms);
        }
    }
}

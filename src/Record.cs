using UnityEngine;

/// <summary>
/// One row of the arena record list; keeps the replay id of its fight for the lookup request.
/// </summary>
public class Record : MonoBehaviour
{
    private byte[] _recordUUID;
    private short _recordUUIDLen;

    public void setRecordUUID(ref byte[] uuid, short len)
    {
        _recordUUID = uuid;
        _recordUUIDLen = len;
    }

    public void getRecordUUID(ref byte[] uuid, ref short len)
    {
        uuid = _recordUUID;
        len = _recordUUIDLen;
    }
}

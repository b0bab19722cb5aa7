/*
 * Contract for records decoded from a memory stream and identified by a short key.
 */
namespace Assets.Core.DataManager
{
    using System.IO;

    public interface DataBase
    {
        void Decode(MemoryStream stream);
        short Key();
    }
}

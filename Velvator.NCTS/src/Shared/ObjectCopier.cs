using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velvator.Shared
{
    /// <summary>
    /// Deep copy of a [Serializable] object graph (a declaration with its child rows), through the
    /// binary formatter; event handlers are not copied.
    /// </summary>
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            if (source == null)
            {
                return default(T);
            }
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}

using System;
using System.Linq;
using System.Reflection;
using Common;
using org.fg;
using org.fg.sORB;

namespace serwer.test
{
    /// <summary>
    /// Odczytuje cały obiekt elementu listy: bajt typu ze Stale, potem wartość. Dla typu spoza listy
    /// (Stale._Other) nazwa klasy, a po niej jej pola publiczne w kolejności deklaracji, każde tak samo.
    /// </summary>
    public class AutoSerializationDeserialization
    {
        public object deserializeObject(Deserializer deserializer)
        {
            // Every value starts with its type byte. A reader that takes more or less than the
            // writer wrote shifts every later value.
            byte typ = deserializer.readByte();
            switch (typ)
            {
                case Stale._Int32: return deserializer.readInt32();
                case Stale._Int64: return deserializer.readLong();
                case Stale._String: return deserializer.readStringUTF8();
                case Stale._DateTime: return deserializer.readDateTime();
                case Stale._Single: return deserializer.readSingle();
                case Stale._Decimal: return deserializer.readDecimal();
                case Stale._Byte: return deserializer.readByte();
                case Stale._Boolean: return deserializer.readBool();
                case Stale._Hashtable: return deserializer.readHashTable();
                case Stale._ArrayList: return deserializer.readArrayList();
                case Stale._DataTable: return deserializer.readDataTable();
                case Stale._Array: return deserializer.readBlob();
                case Stale._Other:
                    string nazwa = deserializer.readStringUTF8();
                    // Needs an assembly-qualified name unless the type is in this assembly or
                    // mscorlib.
                    Type t = Type.GetType(nazwa);
                    if (t == null)
                    {
                        Logger.ErrorMsg(Logger.Tags.SER_DESER, "class " + nazwa + " not found");
                        throw new Exception("class " + nazwa + " not found");
                    }
                    // The class needs a public parameterless constructor, or this throws.
                    object obiekt = Activator.CreateInstance(t);
                    // MetadataToken follows declaration order, so the writer must send fields in
                    // that order. GetFields() also returns public static fields, and they are set
                    // too.
                    foreach (FieldInfo pole in t.GetFields().OrderBy(p => p.MetadataToken))
                        pole.SetValue(obiekt, deserializeObject(deserializer));
                    return obiekt;
                default:
                    Logger.ErrorMsg(Logger.Tags.SER_DESER, "Nieznany typ: " + typ);
                    throw new Exception("Nieznany typ: " + typ);
            }
        }
    }
}

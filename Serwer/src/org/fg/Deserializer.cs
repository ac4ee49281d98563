/*
 * Reads values from an FGSocketStream's bytes in a fixed binary layout: little-endian integers,
 * length-prefixed strings and blobs, typed lists, hashtables, data tables and objects. The
 * primitive readers are the building blocks of the composite ones. Objects are built by reflection
 * and then fill themselves by calling back into this deserializer. Each object read is kept in a
 * reference table, so a later back-reference returns the same instance until endDataStructure
 * resets the table. Calls must follow the exact order in which the sender wrote the values, since
 * most values carry no marker of their own.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Text;

using org.fg.sORB;

namespace org.fg
{
    public partial class Deserializer
    {
        /// <summary>
        /// Source of every byte read here; the parameterless constructor leaves it null, so
        /// setStream must be called before any read.
        /// </summary>
        private FGSocketStream mStream;
        /// <summary>
        /// Maps reference numbers to objects already read in the current structure, so
        /// back-references resolve to one shared instance.
        /// </summary>
        private Hashtable mObjectTable = new Hashtable();

        #region CONSTRUCTORS
        public Deserializer() { }

        public Deserializer(FGSocketStream stream)
        {
            mStream = stream;
        }
        #endregion

        public void setStream(FGSocketStream stream)
        {
            mStream = stream;
        }

        #region DESERIALIZERS

        /////////////////////////// READ INT32
       
        public Int32 readInt32()
        {
            // Assembles a little-endian value: each byte is ORed into bits 24-31 and then shifted
            // down, so the first byte read ends up lowest. For bytes 01 00 00 00 the value goes
            // 0x01000000, 0x00010000, 0x00000100, then stays 0x00000001 because the fourth byte is
            // not shifted.
            int readInt = 0;

            for (int i = 0; i < 4; i++)
            {
                int b = mStream.next();
                readInt |= b << 24;
                if (i < 3)
                {
                    readInt >>= 8;
                    // The arithmetic shift copies the sign bit when a byte of 0x80 or more sits in
                    // the top bits; the mask clears those copied ones before the next byte is ORed
                    // in.
                    readInt &= 0x00ffffff;
                }
            }

            return readInt;
        }

        /////////////////////////// READ long
        
        public long readLong()
        {
            // Same scheme as readInt32 over eight bytes: each byte enters bits 56-63 and the first
            // byte read ends up in the lowest position.
            long readInt = 0;

            for (int i = 0; i < 8; i++)
            {
                int b = mStream.next();
                readInt |= ((long)b) << 56;
                if (i < 7)
                {
                    readInt >>= 8;
                    readInt &= 0x00ffffffffffffff;
                }
            }

            return readInt;
        }
        

        //////////////////////////// READ String
        
        public String readString()
        {
            // This string form must begin with a fixed marker value; any other leading Int32 is
            // rejected before the length is read.
            if (readInt32() != -1342303983)
            {
                Logger.ErrorMsg(Logger.Tags.SER_DESER, "String expected");
                throw new Exception("String expected");
            }
            Int32 length = readInt32();

            char[] chars = new char[length];
            // Each character is two bytes, low byte first, so the text arrives as UTF-16
            // little-endian; a length of zero yields an empty string.
            for (int i = 0; i < length; i++)
            {
                int first = mStream.next();
                int second = mStream.next();
                chars[i] = (char)(first | (second << 8));
            }

            return new String(chars);
        }

        ///////////////////////////////// READ String UTF-8
         
        public String readStringUTF8()
        {
            // Unlike readString, there is no marker here, only a byte count followed by the UTF-8
            // bytes.
            int length = readInt32();

            if (length != 0)
            {
                byte[] bytes = new byte[length];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = mStream.next();
                }

                return new UTF8Encoding().GetString(bytes, 0, bytes.Length);
            }
            else
                return "";
        }

        ///////////////////////////////////////// READ DateTime

        public DateTime readDateTime()
        {
            // The eight bytes are taken as the tick count of the DateTime.
            return new DateTime(readLong());
        }

        /////////////////////////////// READ float

        public float readSingle()
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
                bytes[i] = mStream.next();
            // BitConverter reads the four bytes in the machine's own byte order.
            return BitConverter.ToSingle(bytes, 0);
        }

        public Byte readByte()
        {
            return mStream.next();
        }

        public bool readBool()
        {
            // Only the byte value 1 counts as true; any other byte gives false.
            return mStream.next() == 1;
        }

        

        /////////////////////////////// READ ArrayList

        public ArrayList readArrayList()
        {
            // The element count comes first; when it is zero, nothing else is read and no type
            // name is sent.
            int iLength = readInt32();
            Type type;
            if (iLength != 0)
            {
                // A single type name covers every element, and the switch below picks a reader by
                // the type's short name.
                type = Type.GetType(readStringUTF8());
                ArrayList readList = new ArrayList();
                serwer.test.AutoSerializationDeserialization testDeserializer = new serwer.test.AutoSerializationDeserialization();

                switch (type.Name)
                {
                    case "Int32":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readInt32());
                        break;
                    case "Int64":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readLong());
                        break;
                    case "String":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readStringUTF8());
                        break;
                    case "DateTime":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readDateTime());
                        break;
                    case "Single":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readSingle());
                        break;
                    case "Decimal":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readDecimal());
                        break;
                    case "Byte":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readByte());
                        break;
                    case "Boolean":
                        for (int i = 0; i < iLength; i++)
                            readList.Add(readBool());
                        break;
                    // Elements of any other type are each handed to the test deserializer, which
                    // gets this instance so it keeps reading from the same stream position.
                    default:
                        for (int i = 0; i < iLength; i++ )
                            readList.Add(testDeserializer.deserializeObject(this));
                        break;
                }
                return readList;
            }
            else
                return new ArrayList();
        }

        /////////////////////////// READ HashTable

        public Hashtable readHashTable()
        {
            // A leading true byte means the table is empty, and no key or value lists follow.
            bool isEmpty = readBool();
            if (isEmpty)
                return new Hashtable();
            
            // Keys and values arrive as two separate lists, paired by index, so the value list
            // needs at least as many entries as the key list. Hashtable.Add throws on a duplicate
            // key.
            ArrayList keys = readArrayList();
            ArrayList elements = readArrayList();
            Hashtable hash = new Hashtable();

            for (int i = 0; i < keys.Count; i++)
                hash.Add(keys[i], elements[i]);

            return hash;
        }

        
        ///////////////////////////// READ DataTable

        public DataTable readDataTable()
        {
            // A leading true byte marks a null table, and nothing else follows it.
            if(readBool())
                return null;

            DataTable table = new DataTable();
            table.TableName = readStringUTF8();
            System.Collections.Generic.List<string> columnTypes = new System.Collections.Generic.List<string>();

            // Each column is sent as its name followed by its type name. The type names are also
            // kept in order, so the row loop can choose a reader per cell.
            int iColumnsCount = readInt32();
            DataColumn sourceColumn = null;
            string sourceCT = null;
            for (int i = 0; i < iColumnsCount; i++)
            {
                sourceColumn = new DataColumn(readStringUTF8());
                sourceCT = readStringUTF8();
                sourceColumn.DataType = Type.GetType(sourceCT);
                table.Columns.Add(sourceColumn);
                columnTypes.Add(sourceCT);
            }

            int iRowsCount = readInt32();
            string currentCT = null;
            DataRow sourceRow = null;
            // Every row holds one value for each column, in column order, with no per-cell marker.
            for (int i = 0; i < iRowsCount; i++)
            {
                sourceRow = table.NewRow();
                for (int j = 0; j < columnTypes.Count; j++)
                {
                    currentCT = columnTypes[j];
                    switch (currentCT)
                    {
                        case "System.Int32":
                            sourceRow[j] = readInt32();
                            break;
                        case "System.Int64":
                            sourceRow[j] = readLong();
                            break;
                        case "System.String":
                            sourceRow[j] = readStringUTF8();
                            break;
                        case "System.DateTime":
                            sourceRow[j] = readDateTime();
                            break;
                        case "System.Single":
                            sourceRow[j] = readSingle();
                            break;
                        case "System.Decimal":
                            sourceRow[j] = readDecimal();
                            break;
                        case "System.Byte":
                            sourceRow[j] = readByte();
                            break;
                        case "System.Boolean":
                            sourceRow[j] = readBool();
                            break;
                        // A column type outside this list stops the read with a logged error,
                        // because the remaining bytes cannot be located without knowing the cell's
                        // size.
                        default:
                            Logger.ErrorMsg(Logger.Tags.SER_DESER, "Nie obsluzony typ - readDataTable(Deserializer.cs)");
                            throw(new System.ApplicationException("Nie obsluzony typ - readDataTable(Deserializer.cs)"));
                    }
                }
                table.Rows.Add(sourceRow);
            }

            return table;
        }

        /////////////////////////////////// READ Blob

        public byte[] readBlob()
        {
            // A blob must start with its own fixed marker, then a byte count, then that many raw
            // bytes.
            if (readInt32() != -252645136)
            {
                Logger.ErrorMsg(Logger.Tags.SER_DESER, "Blob expected");
                throw new Exception("Blob expected");
            }

            int iLength = readInt32();
            byte[] buffer = new byte[iLength];

            for (int i = 0; i < iLength; i++)
                buffer[i] = mStream.next();

            return buffer;
        }

        //////////////////////////////// READ Object

        public FGSerializeable readObject()
        {
            int objectReferenceNumber;
            Type t;
            ConstructorInfo ctor;
            FGSerializeable deserializedObject;
            string className;

            int objectType = readInt32();
            // One marker value means a back-reference: only a reference number follows, and it
            // must name an object already read in this structure.
            if (objectType == -1358909696)
            {
                objectReferenceNumber = readInt32();
                if (mObjectTable[objectReferenceNumber] == null)
                {
                    Logger.ErrorMsg(Logger.Tags.SER_DESER, "could not find object reference");
                    throw new Exception("could not find object reference");
                }

                return (FGSerializeable)mObjectTable[objectReferenceNumber];
            }
            else if (objectType == 285217024)
            {
                objectReferenceNumber = readInt32();

                string rawName = readString(); //nazwa klasy
                string firstLetter = rawName.Substring(0, 1);
                string rest = rawName.Substring(1, rawName.Length - 1);
                // The first letter is lowercased and every "1" after it becomes ".", so
                // "Org1fg1Foo" would resolve as "org.fg.Foo".
                className = firstLetter.ToLower() + rest.Replace("1", ".");

                t = Type.GetType(className);
                if (t == null)
                {
                    Logger.ErrorMsg(Logger.Tags.SER_DESER, "class " + className + " not found");
                    throw new Exception("class " + className + " not found");
                }

                // Only types implementing FGSerializeable are accepted, since the object must read
                // its own fields through readObject.
                if (!typeof(FGSerializeable).IsAssignableFrom(t))
                {
                    Logger.ErrorMsg(Logger.Tags.SER_DESER, "class " + className + " is not serializable");
                    throw new Exception("class " + className + " is not serializable");
                }

                // Requires a public parameterless constructor; the new object is empty until its
                // readObject call below fills it.
                ctor = t.GetConstructor(new Type[0]);
                deserializedObject = (FGSerializeable)ctor.Invoke(new object[0]);

                //store reference to object for later use
                mObjectTable.Add(objectReferenceNumber, deserializedObject);

                deserializedObject.readObject(this);

                return deserializedObject;
            }

            // Any leading value other than the two object markers is rejected.
            Logger.ErrorMsg(Logger.Tags.SER_DESER, "expected Object, found otherwise");
            throw new Exception("expected Object, found otherwise");
        }

        ////////////////////////// ZAKONCZENIE DESERIALIZACJI DANEGO OBIEKTU

        public void endDataStructure()
        {
            // Clears the reference table at the end of a structure, so reference numbers from one
            // structure do not resolve in the next.
            mObjectTable = new Hashtable();
        }

        #endregion
    }
}

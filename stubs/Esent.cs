// Stand-in for ESENT (Microsoft.Isam.Esent.Interop: the database engine of Windows and its
// managed wrapper; neither runs here nor is served). It keeps only the calls the program makes:
// start an instance and a session, attach and open a database, list its tables, open a table,
// list its columns, move through its rows and read a column. It does not rebuild the engine or
// the real .edb format: a database is a plain XML file of the stand-in's own format:
//   <EsentDatabase PageSize="8192">
//     <Table Name="...">
//       <Column Name="..." Type="Text|Long|Binary"/>   one per column, in order
//       <Row><Value>...</Value>...</Row>                one Value per column, in the same order;
//                                                       Long in decimal, Binary in base64
//     </Table>
//   </EsentDatabase>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Isam.Esent { }
namespace Microsoft.Isam.Esent.Interop.Vista { }
namespace Microsoft.Isam.Esent.Interop.Windows7 { }
namespace Microsoft.Isam.Esent.Interop.Server2003 { }

namespace Microsoft.Isam.Esent.Interop
{
    public enum JET_DbInfo
    {
        PageSize
    }

    public enum JET_coltyp
    {
        Text,
        Long,
        Binary
    }

    [Flags]
    public enum AttachDatabaseGrbit
    {
        None = 0,
        ReadOnly = 1
    }

    [Flags]
    public enum OpenDatabaseGrbit
    {
        None = 0,
        ReadOnly = 1
    }

    [Flags]
    public enum OpenTableGrbit
    {
        None = 0,
        ReadOnly = 1
    }

    public struct JET_INSTANCE
    {
        internal HashSet<string> Attached;
    }

    public struct JET_SESID
    {
        internal HashSet<string> Attached;
    }

    public struct JET_DBID
    {
        internal XElement Database;
    }

    public struct JET_TABLEID
    {
        internal TableCursor Cursor;
    }

    public struct JET_COLUMNID
    {
        internal int Index;
    }

    public class ColumnInfo
    {
        internal ColumnInfo(string name, JET_COLUMNID columnid, JET_coltyp coltyp)
        {
            this.Name = name;
            this.Columnid = columnid;
            this.Coltyp = coltyp;
        }

        public string Name { get; private set; }

        public JET_COLUMNID Columnid { get; private set; }

        public JET_coltyp Coltyp { get; private set; }
    }

    internal class TableCursor
    {
        internal readonly XElement[] Columns;

        internal readonly XElement[] Rows;

        internal int Position = -1;

        internal TableCursor(XElement table)
        {
            this.Columns = table.Elements("Column").ToArray();
            this.Rows = table.Elements("Row").ToArray();
        }
    }

    public class EsentErrorException : Exception
    {
        public EsentErrorException(string message) : base(message)
        {
        }
    }

    public static class Api
    {
        private static XElement Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "EsentDatabase")
            {
                throw new EsentErrorException(path + " is not a database.");
            }
            return root;
        }

        public static void JetGetDatabaseFileInfo(string databaseName, out int value, JET_DbInfo infoLevel)
        {
            value = (int)Load(databaseName).Attribute("PageSize");
        }

        public static void JetCreateInstance(out JET_INSTANCE instance, string name)
        {
            instance = new JET_INSTANCE { Attached = new HashSet<string>() };
        }

        public static void JetInit(ref JET_INSTANCE instance)
        {
        }

        public static void JetBeginSession(JET_INSTANCE instance, out JET_SESID sesid, string username, string password)
        {
            sesid = new JET_SESID { Attached = instance.Attached };
        }

        public static void JetAttachDatabase(JET_SESID sesid, string database, AttachDatabaseGrbit grbit)
        {
            Load(database);
            sesid.Attached.Add(Path.GetFullPath(database));
        }

        public static void JetOpenDatabase(JET_SESID sesid, string database, string connect, out JET_DBID dbid, OpenDatabaseGrbit grbit)
        {
            if (!sesid.Attached.Contains(Path.GetFullPath(database)))
            {
                throw new EsentErrorException(database + " is not attached.");
            }
            dbid = new JET_DBID { Database = Load(database) };
        }

        public static IEnumerable<string> GetTableNames(JET_SESID sesid, JET_DBID dbid)
        {
            return dbid.Database.Elements("Table").Select(t => (string)t.Attribute("Name")).ToList();
        }

        public static void JetOpenTable(JET_SESID sesid, JET_DBID dbid, string tablename, byte[] parameters, int parametersLength, OpenTableGrbit grbit, out JET_TABLEID tableid)
        {
            XElement table = dbid.Database.Elements("Table").FirstOrDefault(t => string.Equals((string)t.Attribute("Name"), tablename, StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                throw new EsentErrorException("No table " + tablename + ".");
            }
            tableid = new JET_TABLEID { Cursor = new TableCursor(table) };
        }

        public static void JetCloseTable(JET_SESID sesid, JET_TABLEID tableid)
        {
        }

        public static IEnumerable<ColumnInfo> GetTableColumns(JET_SESID sesid, JET_TABLEID tableid)
        {
            return tableid.Cursor.Columns.Select((c, i) => new ColumnInfo((string)c.Attribute("Name"), new JET_COLUMNID { Index = i }, (JET_coltyp)Enum.Parse(typeof(JET_coltyp), (string)c.Attribute("Type") ?? "Text"))).ToList();
        }

        public static bool TryMoveFirst(JET_SESID sesid, JET_TABLEID tableid)
        {
            tableid.Cursor.Position = 0;
            return tableid.Cursor.Rows.Length > 0;
        }

        public static bool TryMoveNext(JET_SESID sesid, JET_TABLEID tableid)
        {
            tableid.Cursor.Position++;
            return tableid.Cursor.Position < tableid.Cursor.Rows.Length;
        }

        /// <summary>The column's value in the current row: text as UTF-16, a Long as 8 bytes,
        /// binary as is; null when the row has no value.</summary>
        public static byte[] RetrieveColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            TableCursor cursor = tableid.Cursor;
            XElement value = cursor.Rows[cursor.Position].Elements("Value").ElementAtOrDefault(columnid.Index);
            if (value == null || value.Attribute("Null") != null)
            {
                return null;
            }
            string type = (string)cursor.Columns[columnid.Index].Attribute("Type") ?? "Text";
            if (type == "Long")
            {
                return BitConverter.GetBytes(long.Parse(value.Value));
            }
            if (type == "Binary")
            {
                return Convert.FromBase64String(value.Value);
            }
            return Encoding.Unicode.GetBytes(value.Value);
        }
    }
}

/*
 * Checks the program's file readers and writers in a temporary directory that is new for each
 * test. An INI file reads as a DataSet with one table per section, each holding one row whose
 * columns are the keys. A new section and key are written back, and the leading comment is kept.
 * CSV writes append to the file, the header is written only once, and a value with a comma reads
 * back as one field.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    public class FileIOTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own directory, which
        /// Dispose deletes with everything in it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public FileIOTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void IniSectionsReadAsOneRowTablesAndWriteBackAsFileControllerDoes()
        {
            string path = Path.Combine(_dir, "EasyKMInf.INI");
            // UTF-8 bytes with a comment line, an empty value, and a key with spaces and quotes
            // around it test parsing of each case.
            File.WriteAllBytes(path, Encoding.UTF8.GetBytes(
                "; settings\r\n[UNIT_NAME]\r\n01=電力計 A\r\n02=\r\n[OBJECT]\r\n01 = \"1\"\r\n02=0\r\n"));
            var rw = new IniFileReadWriter(path);

            DataSet ds = rw.ReadAll();
            Assert.Equal(new[] { "UNIT_NAME", "OBJECT" }, new[] { ds.Tables[0].TableName, ds.Tables[1].TableName });
            Assert.Equal(1, ds.Tables["OBJECT"].Rows.Count);
            Assert.Equal("02", ds.Tables["OBJECT"].Columns[1].ColumnName);
            Assert.Equal("電力計 A", ds.Tables["UNIT_NAME"].Rows[0][0]);
            // The spaces around the key and the quotes around the value are removed: the value 1
            // reads back from column "01".
            Assert.Equal("1", ds.Tables["OBJECT"].Rows[0]["01"]);

            // AppendNewVersionEasyKMInfItems: new table and new column, then WriteAll
            DataTable t = ds.Tables.Add("COMMUNICATION_NEED");
            t.Columns.Add("01");
            t.Rows.Add(t.NewRow());
            t.Rows[0]["01"] = "1";
            ds.Tables["UNIT_NAME"].Columns.Add("03");
            ds.Tables["UNIT_NAME"].Rows[0]["03"] = "x";
            rw.WriteAll(ds);

            DataSet back = new IniFileReadWriter(path).ReadAll();
            Assert.Equal("COMMUNICATION_NEED", back.Tables[2].TableName);
            Assert.Equal("03", back.Tables["UNIT_NAME"].Columns[2].ColumnName);
            Assert.Equal("x", back.Tables["UNIT_NAME"].Rows[0][2]);
            Assert.Equal("電力計 A", back.Tables["UNIT_NAME"].Rows[0][0]);
            // The section name matches regardless of case.
            Assert.Equal("1", rw.ReadAppoint("communication_need", "01"));
            // A section that is not in the file gives an empty string.
            Assert.Equal("", rw.ReadAppoint("FILE_DEL_CYCLE", "MEA"));
            // The comment line stays first, and the new key 03 is written after the existing keys
            // of its section.
            Assert.StartsWith("; settings\r\n[UNIT_NAME]\r\n01=電力計 A\r\n02=\r\n03=x\r\n[OBJECT]", File.ReadAllText(path));
        }

        [Fact]
        public void CsvAppendsWriteTheHeaderOnceAndReadBackByTitle()
        {
            string path = Path.Combine(_dir, "LOG", "log.csv");
            var ds = new DataSet();
            DataTable t = ds.Tables.Add();
            t.Columns.Add("Time");
            t.Columns.Add("Value");
            t.Rows.Add("12:00", "1.5");
            var writer = new CsvFileReadWriter(path) { ExistTitle = true };
            writer.WriteAll(ds);
            t.Rows[0][1] = "2.5";
            // The second write appends one more row under the existing header, so the file reads
            // back as two rows.
            writer.WriteAll(ds);

            DataTable read = new CsvFileReadWriter(path) { ExistTitle = true }.ReadAll().Tables[0];
            Assert.Equal("Value", read.Columns[1].ColumnName);
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("2.5", read.Rows[1]["Value"]);

            // a value with a decimal comma, which the writer quotes, reads back as one field
            t.Rows[0][1] = "3,5";
            writer.WriteAll(ds);
            read = new CsvFileReadWriter(path) { ExistTitle = true }.ReadAll().Tables[0];
            Assert.Equal(2, read.Columns.Count);
            Assert.Equal("3,5", read.Rows[2]["Value"]);
        }
    }
}

/*
 * Tests Sample1.CsvUpload by giving it an OwinContext whose request body is a multipart upload of
 * a Shift_JIS CSV, together with a data access that records each added row instead of storing it.
 * The recorded rows are flattened to strings and compared with what the CSV should yield. The
 * header line is skipped and each later line goes to table 運送業者 in order. A quoted field holding a
 * comma stays whole, a short line throws after the earlier lines are saved, and a non-multipart
 * request throws before any row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CsvImportSample;
using GrapeCity.Forguncy.ServerApi;
using Microsoft.Owin;
using Xunit;

namespace Tests
{
    public class Sample1Tests
    {
        /// <summary>
        /// Keeps each AddTableData call in order; the other members throw, so a test fails if
        /// CsvUpload ever reads, updates or deletes.
        /// </summary>
        class RecordingDataAccess : IDataAccess
        {
            public readonly List<Tuple<string, Dictionary<string, object>>> Added = new List<Tuple<string, Dictionary<string, object>>>();
            public void AddTableData(string tableName, Dictionary<string, object> newValues) { Added.Add(Tuple.Create(tableName, newValues)); }
            public Dictionary<string, object> GetTableData(string tableName, ColumnValuePair primaryKey) { throw new NotImplementedException(); }
            public object GetTableData(string odataPath) { throw new NotImplementedException(); }
            public void UpdateTableData(string tableName, ColumnValuePair primaryKey, Dictionary<string, object> updateValues) { throw new NotImplementedException(); }
            public void DeleteTableData(string tableName, ColumnValuePair primaryKey) { throw new NotImplementedException(); }
        }

        static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");
        const string Header = "運送業者ID,会社名,電話番号\r\n";

        static Sample1 Upload(string contentType, byte[] body, RecordingDataAccess data)
        {
            var context = new OwinContext();
            context.Request.ContentType = contentType;
            context.Request.Body = new MemoryStream(body);
            return new Sample1 { Context = context, DataAccess = data };
        }

        /// <summary>
        /// Builds one form-data part named file between --b boundaries, with ASCII part headers
        /// around Shift_JIS content, so the assertions hold only if CsvUpload decodes the file as
        /// Shift_JIS.
        /// </summary>
        static Sample1 UploadCsv(string csv, RecordingDataAccess data)
        {
            var body = new MemoryStream();
            var head = Encoding.ASCII.GetBytes("--b\r\nContent-Disposition: form-data; name=\"file\"; filename=\"c.csv\"\r\nContent-Type: text/csv\r\n\r\n");
            var tail = Encoding.ASCII.GetBytes("\r\n--b--\r\n");
            var content = ShiftJis.GetBytes(csv);
            body.Write(head, 0, head.Length);
            body.Write(content, 0, content.Length);
            body.Write(tail, 0, tail.Length);
            return Upload("multipart/form-data; boundary=b", body.ToArray(), data);
        }

        static string[] Rows(RecordingDataAccess data)
        {
            return data.Added.Select(a => a.Item1 + "|" + a.Item2["運送業者ID"] + "|" + a.Item2["会社名"] + "|" + a.Item2["電話番号"]).ToArray();
        }

        [Fact]
        public void CsvUploadAddsEachRowAfterTheHeader()
        {
            var data = new RecordingDataAccess();
            UploadCsv(Header + "1,\"山田運輸, 本社\",03-1111-2222\r\n2,佐藤便,06-3333-4444\r\n", data).CsvUpload();

            Assert.Equal(new[] { "運送業者|1|山田運輸, 本社|03-1111-2222", "運送業者|2|佐藤便|06-3333-4444" }, Rows(data));
        }

        [Fact]
        public void CsvUploadEdgePaths()
        {
            var headerOnly = new RecordingDataAccess();
            UploadCsv(Header, headerOnly).CsvUpload();
            Assert.Empty(headerOnly.Added);

            var shortRow = new RecordingDataAccess();
            // The second data line has only two fields: the first line is expected to be saved
            // before the throw, and the third is never reached.
            Assert.Throws<IndexOutOfRangeException>(() => UploadCsv(Header + "1,山田運輸,03-1111-2222\r\n2,佐藤便\r\n3,鈴木急便,011-5555-6666\r\n", shortRow).CsvUpload());
            Assert.Equal(new[] { "運送業者|1|山田運輸|03-1111-2222" }, Rows(shortRow));

            var plain = new RecordingDataAccess();
            Assert.Throws<InvalidCastException>(() => Upload("text/plain", ShiftJis.GetBytes(Header), plain).CsvUpload());
            Assert.Empty(plain.Added);
        }
    }
}

/*
 * Reads a multipart upload, treats its first part as a comma-separated Shift_JIS CSV, skips the
 * header row and adds each later row's first three fields to the table as one record.
 */
using GrapeCity.Forguncy.ServerApi;
using MimeKit;
using Microsoft.VisualBasic.FileIO;
using System.Collections.Generic;
using System.Text;

namespace CsvImportSample
{
    public class Sample1 : ForguncyApi
    {
        /// <post>true</post>
        [Post]
        public void CsvUpload()
        {
	// バイナリーファイルデータを取得
	MimeEntity entity = MimeEntity.Load(ContentType.Parse(Context.Request.ContentType), Context.Request.Body);
	Multipart mail = (Multipart)entity;
	// Only the first part is read, and the body must be multipart or this cast throws.
	MimePart part = (MimePart)mail[0];

            // Csvファイルの取得
            using (TextFieldParser Parser = new TextFieldParser(part.Content.Stream, Encoding.GetEncoding("Shift_JIS")))
            {
                Parser.TextFieldType = FieldType.Delimited;
                Parser.SetDelimiters(",");

                int count = 0;
                while (!Parser.EndOfData)
                {
                    string[] row = Parser.ReadFields();
                    count++;

                    // 1行目のみ読み捨てる
                    if (count == 1)
                    {
                        // On the first pass the header row is replaced by the next row. In a
                        // header-only file this gives null, which ends the loop below.
                        row = Parser.ReadFields();
                    }

                    if (row == null)
                    {
                        break;
                    }

                    // DBに登録
                    var parameters = new Dictionary<string, object>();
                    // Each row needs at least three fields; any others are ignored.
                    parameters.Add("運送業者ID", row[0]);
                    parameters.Add("会社名", row[1]);
                    parameters.Add("電話番号", row[2]);

                    this.DataAccess.AddTableData("運送業者", parameters);
                }
            }
        }

    }
}

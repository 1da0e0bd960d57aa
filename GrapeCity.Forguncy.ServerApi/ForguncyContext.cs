using System.Collections.Generic;
using Microsoft.Owin;

namespace GrapeCity.Forguncy.ServerApi
{
    /// <summary>
    /// Column Value Pair
    /// </summary>
    public class ColumnValuePair
    {
        /// <summary>
        /// Names the primary key column when passed as primaryKey to IDataAccess.
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Typed as object so the key can be any column type; its conversion is left to the
        /// IDataAccess implementation.
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// 疯狂表格API Helper
    /// </summary>
    public class ForguncyApi
    {
        /// <summary>
        /// 访问数据库对象
        /// </summary>
        public IDataAccess DataAccess
        {
            // Settable so the host can supply the implementation; this class never fills it
            // itself, so it stays null until assigned.
            get;
            set;
        }

        /// <summary>
        /// 当前Http请求的Context
        /// </summary>
        public IOwinContext Context
        {
            // Holds the per-request OWIN context, so it describes only the request that was
            // current when it was assigned.
            get;
            set;
        }

        /// <summary>
        /// email sender
        /// </summary>
        public IEmailSender EmailSender { get; set; }
    }

    /// <summary>
    /// Data access
    /// </summary>
    public interface IDataAccess
    {
        /// <summary>
        /// 获取表格的数据: 对应OData URL是： http://localhost:18080/api/v1/COLUMN_NAME
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="primaryKey">根据主键获取单条数据</param>
        /// <returns>数据</returns>
        Dictionary<string, object> GetTableData(string tableName, ColumnValuePair primaryKey);

        /// <summary>
        /// 使用OData查询
        /// </summary>
        /// <param name="odataPath">OData</param>
        /// <returns>返回查询结果</returns>
        object GetTableData(string odataPath);  

        /// <summary>
        /// 更新表格的数据: 对应OData URL是： http://localhost:18080/api/v1/COLUMN_NAME
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="primaryKey">主键</param>
        /// <param name="updateValues">需要更新的列名，列值对</param>
        void UpdateTableData(string tableName, ColumnValuePair primaryKey, Dictionary<string, object> updateValues);

        /// <summary>
        /// 删除表格的数据: 对应OData URL是： http://localhost:18080/api/v1/COLUMN_NAME
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="primaryKey">主键</param>
        void DeleteTableData(string tableName, ColumnValuePair primaryKey);

        /// <summary>
        /// 创建表格的新数据
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="newValues">数据列名，列值对</param>
        void AddTableData(string tableName, Dictionary<string, object> newValues);
    }

    /// <summary>
    /// Email
    /// </summary>
    public interface IEmailSender
    {
        /// <summary>
        /// 发送email(msgserver基本功能)
        /// </summary>
        /// <param name="from">发件人，如："a@server.com"</param>
        /// <param name="to">收件人，如："b@server.com"</param>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        /// <returns>返回msgserver发送email的 JSON 字符串</returns>
        string SendEmail(string from, string to, string title, string content);

        /// <summary>
        /// 发送email(msgserver基本功能)
        /// </summary>
        /// <param name="from">发件人，如："a@server.com"</param>
        /// <param name="to">收件人列表，如：["b@server.com", ...]</param>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        /// <returns>返回msgserver发送email的 JSON 字符串</returns>
        string SendEmail(string from, List<string> to, string title, string content);
    }
}

// A plain stand-in for the server that loads ServerApi classes, not that server: it loads a class
// library, answers /ServerApi/<Name> with the [Get] or [Post] method of that name, and keeps the
// tables in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using GrapeCity.Forguncy.ServerApi;
using Microsoft.Owin;

namespace ServerApiHost
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding();
            var library = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args[0]));
            var apiTypes = library.GetTypes().Where(t => t.IsSubclassOf(typeof(ForguncyApi))).ToList();
            var prefix = args.Length > 1 ? args[1] : "http://localhost:18080/";
            var dataAccess = new MemoryDataAccess();
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine(prefix);
            while (true)
            {
                Serve(listener.GetContext(), apiTypes, dataAccess);
            }
        }

        static void Serve(HttpListenerContext http, List<Type> apiTypes, IDataAccess dataAccess)
        {
            var request = http.Request;
            var path = request.Url.AbsolutePath;
            var attribute = request.HttpMethod == "POST" ? typeof(PostAttribute) : request.HttpMethod == "GET" ? typeof(GetAttribute) : null;
            var method = !path.StartsWith("/ServerApi/") || attribute == null ? null : apiTypes
                .Select(t => t.GetMethod(path.Substring("/ServerApi/".Length), BindingFlags.Public | BindingFlags.Instance))
                .FirstOrDefault(m => m != null && m.IsDefined(attribute, false));
            if (method == null)
            {
                Answer(http, 404, "Not Found");
                return;
            }

            var headers = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (string name in request.Headers)
            {
                headers[name] = request.Headers.GetValues(name);
            }
            // Only these four OWIN keys are filled, while a full OWIN host also supplies entries
            // such as owin.RequestQueryString and owin.ResponseBody, so an API method that reads
            // the query string or writes to the response through Context finds nothing there.
            var environment = new Dictionary<string, object>
            {
                { "owin.RequestHeaders", headers },
                { "owin.RequestBody", request.InputStream },
                { "owin.RequestMethod", request.HttpMethod },
                { "owin.RequestPath", path },
            };
            var api = (ForguncyApi)Activator.CreateInstance(method.DeclaringType);
            api.Context = new OwinContext(environment);
            api.DataAccess = dataAccess;
            try
            {
                Answer(http, 200, Convert.ToString(method.Invoke(api, null)));
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.Message);
                Answer(http, 500, e.InnerException.Message);
            }
        }

        static void Answer(HttpListenerContext http, int status, string text)
        {
            var body = Encoding.UTF8.GetBytes(text);
            http.Response.StatusCode = status;
            http.Response.OutputStream.Write(body, 0, body.Length);
            http.Response.Close();
        }
    }

    // The tables, in memory for as long as the host runs.
    class MemoryDataAccess : IDataAccess
    {
        readonly Dictionary<string, List<Dictionary<string, object>>> tables = new Dictionary<string, List<Dictionary<string, object>>>();

        public void AddTableData(string tableName, Dictionary<string, object> newValues)
        {
            List<Dictionary<string, object>> rows;
            if (!tables.TryGetValue(tableName, out rows))
            {
                tables[tableName] = rows = new List<Dictionary<string, object>>();
            }
            rows.Add(newValues);
            Console.WriteLine(tableName + ": " + string.Join(", ", newValues.Select(v => v.Key + "=" + v.Value)));
        }

        public Dictionary<string, object> GetTableData(string tableName, ColumnValuePair primaryKey) { throw new NotSupportedException(); }
        public object GetTableData(string odataPath) { throw new NotSupportedException(); }
        public void UpdateTableData(string tableName, ColumnValuePair primaryKey, Dictionary<string, object> updateValues) { throw new NotSupportedException(); }
        public void DeleteTableData(string tableName, ColumnValuePair primaryKey) { throw new NotSupportedException(); }
    }
}

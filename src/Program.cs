/*
 * Times a set of data-access and in-memory query routines against the AdventureWorks customer
 * table, a generated XML file and integer arrays, and writes each routine's timings to an XML file
 * on drive C. Main runs the Gather methods in a fixed order. Each one runs its timed routine 501
 * times and stores the pass number and timing in a one-table DataSet before calling WriteXml. The
 * database routines each build a RetriveUsingLinQfromSQLDataContext, whose default connection
 * string comes from Settings, and map rows to Customer. LinQXmlRead reads the file that
 * GatherDataLinQInsertingDirect writes, so that call must come first.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Reflection;
using System.Data.Linq.SqlClient;
using RetriveUsingLinQ.Properties;
using System.Xml.Linq;

namespace RetriveUsingLinQ
{
    class Program
    {
        static void Main(string[] args)
        {
            // displaySettings prints the Stopwatch frequency first, so the tick counts in the
            // output files can be converted to time.
            displaySettings();
            Console.WriteLine("Generating XML files with performance data");
            Console.WriteLine("Executing GatherDataLinQRead()");
            GatherDataLinQRead();
            Console.WriteLine("Executing GatherDataLinQInserting()");
            GatherDataLinQInserting();
            Console.WriteLine("Executing GatherDataLinQInsertingDirect()");
            GatherDataLinQInsertingDirect();
            // GatherDataLinQXMLRead loads c:\LinQInsertDirect.xml, so it must stay after
            // GatherDataLinQInsertingDirect; XDocument.Load throws if that file does not exist
            // yet.
            Console.WriteLine("Executing GatherDataLinQXMLRead()");
            GatherDataLinQXMLRead();
            Console.WriteLine("GatherDataLinQObjects1()");
            GatherDataLinQObjects1();
            Console.WriteLine("GatherDatacsharpObjects1");
            GatherDatacsharpObjects1();
            Console.WriteLine("GatherDataLinQObjects2");
            GatherDataLinQObjects2();
            Console.WriteLine("GatherDataLinQQueryDataset");
            GatherDataLinQQueryDataset();

            Console.WriteLine("Files created in C:\\ LinQRead.xml LinQInsert.xml LinQInsertDirect.xml LinQXmlRead.xml LinQObjects1.xml  csharpObjects1 LinQObjects2.xml  ");
            // Blocks until Enter is pressed so the console output stays visible.
            Console.ReadLine();

        }

        /// <summary>
        /// Runs LinQReading for passes 0 through 500 inclusive, giving 501 rows that each hold the
        /// pass number and that pass's timing; the other Gather methods follow the same pattern
        /// with a different table name, routine and file.
        /// </summary>
        public static void GatherDataLinQRead()
        {
            DataSet ds = new DataSet();
            // The table name becomes the element name of every row in the written XML.
            DataTable dt = new DataTable("LinQRead");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                newRow[1] = LinQReading();
                dt.Rows.Add(newRow);
            }
            // WriteXml creates the file, replacing any earlier run's output.
            ds.WriteXml(@"c:\LinQRead.xml");
        }
        public static void GatherDataLinQInserting()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("LinQInsert");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                // Each pass calls the stored procedure once, so a full run makes 501 calls against
                // the database.
                newRow[1] = LinQInserting();
                dt.Rows.Add(newRow);
            }
            ds.WriteXml(@"c:\LinQInsert.xml");
        }

        public static void GatherDataLinQInsertingDirect()
        {
            DataSet ds = new DataSet();
            // LinQXmlRead searches for elements named LinQInsertDirect, so renaming this table
            // makes that query match nothing.
            DataTable dt = new DataTable("LinQInsertDirect");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                // Each pass inserts one customer row, so a full run adds 501 rows to
                // Sales.Customer.
                newRow[1] = LinQInsertingDirect();
                dt.Rows.Add(newRow);
            }
            ds.WriteXml(@"c:\LinQInsertDirect.xml");
        }

        public static void GatherDataLinQXMLRead()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("LinQXmlRead");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                newRow[1] = LinQXmlRead();
                dt.Rows.Add(newRow);
            }
            ds.WriteXml(@"c:\LinQXmlRead.xml");
        }
        public static void GatherDataLinQObjects1()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("LinQObjects1");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                newRow[1] = LinQObjects1();
                dt.Rows.Add(newRow);
            }
            ds.WriteXml(@"c:\LinQObjects1.xml");
        }
        public static void GatherDatacsharpObjects1()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("csharpObjects1");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                newRow[1] = csharpObjects1();
                dt.Rows.Add(newRow);
            }
            ds.WriteXml(@"c:\csharpObjects1.xml");
        }
        public static void GatherDataLinQObjects2()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("LinQObjects2");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                newRow[1] = LinQObjects2();
                dt.Rows.Add(newRow);
            }
            ds.WriteXml(@"c:\LinQObjects2.xml");
        }


        public static void GatherDataLinQQueryDataset()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("LinQQueryDataset");
            dt.Columns.Add(new DataColumn("Pass", typeof(int)));
            dt.Columns.Add(new DataColumn("Value", typeof(Int64)));
            ds.Tables.Add(dt);
            for (int i = 0; i <= 500; i++)
            {
                DataRow newRow;
                newRow = dt.NewRow();
                newRow[0] = i;
                newRow[1] = LinQQueryDataset();
                dt.Rows.Add(newRow);
                // Prints progress after each pass, because every pass copies the whole customer
                // table.
                Console.WriteLine("Pass {0} Over", i);
            }
            ds.WriteXml(@"c:\LinQQueryDataset.xml");
        }





        /// <summary>
        /// The timer covers creating the context, running the query and disposing the context. The
        /// query is deferred, so the SQL runs only when foreach enumerates it. Summing CustomerID
        /// forces every row to be materialized into a Customer.
        /// </summary>
        private static Int64 LinQReading()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            RetriveUsingLinQfromSQLDataContext context = new RetriveUsingLinQfromSQLDataContext();
            var results = from customerTable in context.Customers select customerTable;
            double total = 0;
            foreach (Customer r in results)
                total += r.CustomerID;
            context.Dispose();
            w.Stop();
            // ElapsedTicks counts Stopwatch ticks, not TimeSpan ticks. Integer division by 100
            // truncates, so 12,345 ticks is stored as 123 and anything under 100 ticks as 0. Every
            // timed routine returns values on this same scale.
            return w.ElapsedTicks / 100;
        }

        private static Int64 LinQInserting()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            RetriveUsingLinQfromSQLDataContext context = new RetriveUsingLinQfromSQLDataContext();
            // ExecuteMethodCall runs the procedure immediately, so the timing includes opening a
            // connection for this new context.
            context.uspInsertIntoCustomer();
            w.Stop();
            return w.ElapsedTicks / 100;
        }
        private static Int64 LinQInsertingDirect()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            RetriveUsingLinQfromSQLDataContext context = new RetriveUsingLinQfromSQLDataContext();
            // ExecuteCommand sends the SQL text as written and returns the affected row count,
            // which is discarded here. CustomerID and AccountNumber are omitted because the
            // Customer mapping marks them as database-generated.
            context.ExecuteCommand("insert into sales.customer(TerritoryID , CustomerType) values(10,'I')");
            w.Stop();
            return w.ElapsedTicks / 100;
        }
        private static Int64 LinQXmlRead()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            // The file is reloaded on every pass, so the timing includes reading from disk and
            // parsing.
            XDocument xResults = XDocument.Load(@"c:\LinQInsertDirect.xml", LoadOptions.PreserveWhitespace);
            // WriteXml emits one LinQInsertDirect element per row, with Pass and Value child
            // elements. Element returns null if a child is missing, and reading .Value on it then
            // throws.
            var results = from xmlRecords in xResults.Descendants("LinQInsertDirect")
                          select new
                          {
                              // Trim strips any surrounding whitespace kept by PreserveWhitespace
                              // before Convert.ToInt32 parses the text.
                              NewPass = Convert.ToInt32(xmlRecords.Element("Pass").Value.Trim()),
                              NewValue = xmlRecords.Element("Value").Value
                          };
            // Both queries are deferred and run together inside the foreach. The filter keeps
            // passes 250 through 500, which is 251 of the 501 records.
            var results2 = from subResults in results
                           where subResults.NewPass >= 250
                           select new
                           {
                               FinalPass = subResults.NewPass,
                               FinalValue = subResults.NewValue
                           };
            int total = 0;
            foreach (var x in results2)
                total += x.FinalPass;

            w.Stop();
            return w.ElapsedTicks / 100;
        }

        private static Int64 LinQObjects1()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            int[] numbers = new int[1000];
            for (int i = 0; i < 1000; ++i)
            {
                numbers[i] = i + 1;
            }
            // This is deferred until Sum runs. roundUpToEven rounds odd values up to the next even
            // number, so only even values pass the test. For example, 4 stays 4 and 5 becomes 6.
            // The result is the sum of squares of 2, 4, ..., 1000.
            var results =
                from temp in numbers
                where temp == roundUpToEven(temp)
                select temp * temp;

            // The sum is 4 × (1² + … + 500²) = 4 × 41,791,750 = 167,167,000. That is within int
            // range, so Sum, which uses checked arithmetic for int, does not throw.
            results.Sum();
            w.Stop();
            return w.ElapsedTicks / 100;
        }
        /// <summary>
        /// Hand-written loop counterpart of LinQObjects1. The array named squares actually holds 1
        /// to 1000, and numbers receives the square of each even value.
        /// </summary>
        private static Int64 csharpObjects1()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            int[] squares = new int[1000];
            for (int i = 0; i < 1000; ++i)
            {
                squares[i] = i + 1;
            }
            // Exactly 500 of the values 1 to 1000 are even, so j ends at 500 and numbers is filled
            // exactly. subsum ends at 167,167,000, matching LinQObjects1.
            int[] numbers = new int[500];
            int j = 0;
            double subsum = 0;
            for (int i = 0; i < 1000; ++i)
            {
                if (squares[i] % 2 == 0)
                {
                    numbers[j] = squares[i] * squares[i];
                    subsum += numbers[j];
                    ++j;
                }
            }
            w.Stop();
            return w.ElapsedTicks / 100;
        }

        private static Int64 LinQObjects2()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            double[] squares = new double[1000];
            for (int i = 0; i < 1000; ++i)
            {
                squares[i] = i + 1;
            }
            // Aggregate without a seed starts from the first element, 1.0, which never passes
            // through the odd test. After that, odd elements add 0 and even ones add their square,
            // so the result is 1 + 167,167,000 = 167,167,001.
            squares.Aggregate((Cursum, curNum) => (curNum % 2 != 0)
                                                       ? (Cursum + 0)
                                                       : (Cursum + (curNum * curNum)));
            w.Stop();
            return w.ElapsedTicks / 100;
        }

        /// <summary>
        /// Copies every customer row from the database into a DataTable, then queries that table
        /// with LINQ to DataSet for CustomerID above 250. Both the copy and the query fall inside
        /// the timing.
        /// </summary>
        private static Int64 LinQQueryDataset()
        {
            Stopwatch w = new Stopwatch();
            w.Start();
            RetriveUsingLinQfromSQLDataContext context = new RetriveUsingLinQfromSQLDataContext();
            
            // The projection selects all six mapped columns. It runs against the database only
            // when the foreach below enumerates it.
            var query = from customerTable in context.Customers
                        select new
                        {
                            CustomerID = customerTable.CustomerID,
                            TerritoryID = customerTable.TerritoryID,
                            AccountNumber=customerTable.AccountNumber,
                            CustomerType=customerTable.CustomerType,
                            rowguid=customerTable.rowguid,
                            ModifiedDate=customerTable.ModifiedDate,
                        };
            var ds = new DataSet(); 
            var table = new DataTable();
            table.Columns.Add("CustomerID", typeof(int));
            // TerritoryID is nullable on Customer, so a null value is stored as DBNull and read
            // back below as int?.
            table.Columns.Add("TerritoryID", typeof(int));
            table.Columns.Add("AccountNumber",typeof(string));
            // A char column matches CustomerType, which is mapped to NChar(1).
            table.Columns.Add("CustomerType", typeof(char));
            table.Columns.Add("rowguid", typeof(Guid));
            table.Columns.Add("ModifiedDate",typeof(DateTime));
            foreach (var row in query)
                table.LoadDataRow(new object[] { row.CustomerID, row.TerritoryID, row.AccountNumber,row.CustomerType,row.rowguid,row.ModifiedDate}, true);
            ds.Tables.Add(table);
            // Field<T> with a non-nullable T throws on DBNull. The other five columns are NOT NULL
            // in the Customer mapping, so plain types are read for them.
            var table2 =
                from tempSet in table.AsEnumerable()
                where tempSet.Field<int>("CustomerID") > 250
                select new {CustomerID = tempSet.Field<int>("CustomerID"),
                                TerritoryID = tempSet.Field<int?>("TerritoryID"),
                                AccountNumber = tempSet.Field<string>("AccountNumber"),
                                CustomerType = tempSet.Field<char>("CustomerType"),
                                rowguid = tempSet.Field<Guid>("rowguid"),
                                ModifiedDate = tempSet.Field<DateTime>("ModifiedDate"),
                };
            double total = 0;
            foreach (var r in table2)
                total += r.CustomerID;
            w.Stop();
            return w.ElapsedTicks / 100;
        }

        /// <summary>
        /// Returns even input unchanged and adds 1 to odd input. For example, 7 gives 8, and -3
        /// gives -2 because -3 % 2 is -1 in C#.
        /// </summary>
        private static int roundUpToEven(int number)
        {
            if (number % 2 == 0)
                return number;
            else
                return number + 1;
        }

        

        /// <summary>
        /// Reports whether Stopwatch uses the high-resolution counter and how long one tick lasts.
        /// </summary>
        private static void displaySettings()
        {
            if (Stopwatch.IsHighResolution)
            {
                Console.WriteLine("Operations timed using the system's high-resolution performance counter.");
            }
            else
            {
                Console.WriteLine("Operations timed using the DateTime class.");
            }

            long frequency = Stopwatch.Frequency;
            Console.WriteLine("  Timer frequency in ticks per second = {0}", frequency);
            // Integer division truncates. A frequency of 3,579,545 gives 279 ns, and any frequency
            // above one billion per second gives 0.
            long nanosecPerTick = (1000L * 1000L * 1000L) / frequency;
            Console.WriteLine("  Timer is accurate within {0} nanoseconds", nanosecPerTick);
        }


    }
}
namespace RetriveUsingLinQ
{
    /// <summary>
    /// LINQ to SQL context for the AdventureWorks database. It queries through Customers and calls
    /// the procedure through the method mapped by the Function attribute.
    /// </summary>
    [Database(Name = "AdventureWorks")]
    public class RetriveUsingLinQfromSQLDataContext : System.Data.Linq.DataContext
    {
        /// <summary>
        /// AttributeMappingSource reads the Database, Table, Column and Function attributes. One
        /// static instance is shared, so every context reuses the same mapping.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
        /// <summary>
        /// Takes the connection string from application settings; every use in Program relies on
        /// this constructor.
        /// </summary>
        public RetriveUsingLinQfromSQLDataContext() :
            base(global::RetriveUsingLinQ.Properties.Settings.Default.AdventureWorksConnectionString, mappingSource)
        {
        }
        public RetriveUsingLinQfromSQLDataContext(string connection) :
            base(connection, mappingSource)
        {
        }
        public RetriveUsingLinQfromSQLDataContext(System.Data.IDbConnection connection) :
            base(connection, mappingSource)
        {
        }
        public RetriveUsingLinQfromSQLDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
            base(connection, mappingSource)
        {
        }
        public RetriveUsingLinQfromSQLDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
            base(connection, mappingSource)
        {
        }
        public System.Data.Linq.Table<Customer> Customers
        {
            get
            {
                // GetTable returns a Table<Customer>, and queries over it are translated to SQL
                // against Sales.Customer.
                return this.GetTable<Customer>();
            }
        }
        /// <summary>
        /// The Function attribute names the stored procedure that ExecuteMethodCall invokes. The
        /// method has no parameters, so the procedure is called without arguments.
        /// </summary>
        [Function(Name="Sales.uspInsertIntoCustomer")]
        public int uspInsertIntoCustomer()
        {
            // GetCurrentMethod passes this method's MethodInfo so LINQ to SQL can read its
            // Function attribute and parameters. The cast below assumes the procedure yields an
            // integer return value.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
            return ((int)(result.ReturnValue));
        }
    }
    /// <summary>
    /// Entity mapped to Sales.Customer. Each setter acts only when the value differs: it raises
    /// PropertyChanging before writing and PropertyChanged after, which lets a DataContext track
    /// the change.
    /// </summary>
    [Table(Name="Sales.Customer")]
    public class Customer: INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging
        /// notification.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int _CustomerID;
        private System.Nullable<int> _TerritoryID;
        private string _AccountNumber;
        private char _CustomerType;
        private System.Guid _rowguid;
        private System.DateTime _ModifiedDate;
        public Customer()
        {
        }
        /// <summary>
        /// CustomerID is the identity primary key. AutoSync.OnInsert makes LINQ to SQL read the
        /// generated value back after an insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int CustomerID
        {
            get
            {
                return this._CustomerID;
            }
            set
            {
                if ((this._CustomerID != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerID = value;
                    this.SendPropertyChanged("CustomerID");
                }
            }
        }
        /// <summary>
        /// The only nullable column; a null database value becomes a null int?.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerritoryID", DbType="Int")]
        public System.Nullable<int> TerritoryID
        {
            get
            {
                return this._TerritoryID;
            }
            set
            {
                if ((this._TerritoryID != value))
                {
                    this.SendPropertyChanging();
                    this._TerritoryID = value;
                    this.SendPropertyChanged("TerritoryID");
                }
            }
        }
        /// <summary>
        /// Generated by the database. AutoSync.Always refreshes it after inserts and updates, and
        /// UpdateCheck.Never leaves it out of optimistic concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountNumber", AutoSync=AutoSync.Always, DbType="VarChar(10) NOT NULL", CanBeNull=false, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public string AccountNumber
        {
            get
            {
                return this._AccountNumber;
            }
            set
            {
                if ((this._AccountNumber != value))
                {
                    this.SendPropertyChanging();
                    this._AccountNumber = value;
                    this.SendPropertyChanged("AccountNumber");
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerType", DbType="NChar(1) NOT NULL")]
        public char CustomerType
        {
            get
            {
                return this._CustomerType;
            }
            set
            {
                if ((this._CustomerType != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerType = value;
                    this.SendPropertyChanged("CustomerType");
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rowguid", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid rowguid
        {
            get
            {
                return this._rowguid;
            }
            set
            {
                if ((this._rowguid != value))
                {
                    this.SendPropertyChanging();
                    this._rowguid = value;
                    this.SendPropertyChanged("rowguid");
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedDate", DbType="DateTime NOT NULL")]
        public System.DateTime ModifiedDate
        {
            get
            {
                return this._ModifiedDate;
            }
            set
            {
                if ((this._ModifiedDate != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedDate = value;
                    this.SendPropertyChanged("ModifiedDate");
                }
            }
        }
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace RetriveUsingLinQ.Properties
{
    /// <summary>
    /// Default is a single synchronized instance. AdventureWorksConnectionString falls back to its
    /// DefaultSettingValue when the configuration file has no entry for it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbserver.example\\SQL2005;Initial Catalog=AdventureWorks;Integrated Se" +
            "curity=True")]
        public string AdventureWorksConnectionString
        {
            get
            {
                // Reads the value by setting name. The property has no setter, so the string can
                // change only through the configuration file.
                return ((string)(this["AdventureWorksConnectionString"]));
            }
        }
    }
}

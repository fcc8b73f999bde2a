/*
 * Runs each of the program's timed series against the configured database and checks the XML file
 * it writes to the root of drive C: one element per pass, numbered 0 to 500. The insert series are
 * also checked by counting customers before and after, and Main is run as a separate mono process
 * to check its console output.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RetriveUsingLinQ.Properties;
using Xunit;

// The series share the database and the files in the working folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RetriveUsingLinQ.Tests
{
    public class ProgramTests
    {
        // Under Mono the settings provider finds the config file through the entry assembly, which
        // the test domain has none of: hand it the value from this domain's copy of App.config.
        static ProgramTests()
        {
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/RetriveUsingLinQ.Properties.Settings");
            Settings.Default["AdventureWorksConnectionString"] = section.Settings.Get("AdventureWorksConnectionString").Value.ValueXml.InnerText;
        }

        // Runs a series and reads back the file it wrote: one element per pass, named after its table.
        static void AssertWritesPasses(string table, Action series)
        {
            // Deleting first keeps a file left by an earlier run from passing the check, and
            // File.Delete does not throw when the file is absent.
            File.Delete(@"c:\" + table + ".xml");
            series();
            var passes = XDocument.Load(@"c:\" + table + ".xml").Descendants(table)
                .Select(pass => int.Parse(pass.Element("Pass").Value)).ToArray();
            // Range(0, 501) demands passes 0 through 500 in that order, 501 in all, with no gaps
            // or repeats.
            Assert.Equal(Enumerable.Range(0, 501), passes);
        }

        static int CountCustomers()
        {
            using (var context = new RetriveUsingLinQfromSQLDataContext())
                return context.Customers.AsEnumerable().Count();
        }

        [Fact]
        public void MainPrintsTheTimerSettingsAndEndsWithTheFileList()
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetriveUsingLinQ.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            string[] lines;
            using (var program = Process.Start(start))
            {
                // Closing standard input at once means any console read in the program sees end of
                // input instead of waiting.
                program.StandardInput.Close();
                // The output is read to the end before WaitForExit so a full pipe cannot block the
                // child; RemoveEmptyEntries drops blank lines, so lines[0] to lines[2] are the
                // first three non-empty lines.
                lines = program.StandardOutput.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                program.WaitForExit();
                Assert.Equal(0, program.ExitCode);
            }
            Assert.StartsWith("Operations timed using ", lines[0]);
            Assert.Equal("  Timer frequency in ticks per second = " + Stopwatch.Frequency, lines[1]);
            // Integer division: with a frequency of 10,000,000 ticks per second this expects
            // 1,000,000,000 / 10,000,000 = 100 nanoseconds.
            Assert.Equal("  Timer is accurate within " + 1000000000L / Stopwatch.Frequency + " nanoseconds", lines[2]);
            Assert.StartsWith(@"Files created in C:\ LinQRead.xml", lines.Last());
        }

        [Fact]
        public void LinQReadWritesItsPasses()
        {
            AssertWritesPasses("LinQRead", Program.GatherDataLinQRead);
        }

        [Fact]
        public void LinQInsertAddsACustomerAPass()
        {
            var before = CountCustomers();
            AssertWritesPasses("LinQInsert", Program.GatherDataLinQInserting);
            // Each of the 501 passes adds one customer, and no other test runs at the same time,
            // so the count rises by exactly 501.
            Assert.Equal(before + 501, CountCustomers());
        }

        [Fact]
        public void LinQInsertDirectAddsACustomerAPass()
        {
            var before = CountCustomers();
            AssertWritesPasses("LinQInsertDirect", Program.GatherDataLinQInsertingDirect);
            Assert.Equal(before + 501, CountCustomers());
        }

        [Fact]
        public void LinQXmlReadReadsTheFileOfLinQInsertDirect()
        {
            // LinQXmlRead reads the file that LinQInsertDirect writes, so that series runs first;
            // deleting the file afterwards shows the read throws FileNotFoundException without it.
            Program.GatherDataLinQInsertingDirect();
            AssertWritesPasses("LinQXmlRead", Program.GatherDataLinQXMLRead);

            File.Delete(@"c:\LinQInsertDirect.xml");
            Assert.Throws<FileNotFoundException>(() => Program.GatherDataLinQXMLRead());
        }

        [Fact]
        public void LinQObjects1WritesItsPasses()
        {
            AssertWritesPasses("LinQObjects1", Program.GatherDataLinQObjects1);
        }

        [Fact]
        public void csharpObjects1WritesItsPasses()
        {
            AssertWritesPasses("csharpObjects1", Program.GatherDatacsharpObjects1);
        }

        [Fact]
        public void LinQObjects2WritesItsPasses()
        {
            AssertWritesPasses("LinQObjects2", Program.GatherDataLinQObjects2);
        }

        [Fact]
        public void LinQQueryDatasetWritesItsPassesWithACustomerOfNoTerritory()
        {
            // The series queries customers above 250, so the one with no territory must be among them.
            using (var context = new RetriveUsingLinQfromSQLDataContext())
            {
                // The procedure returns the new CustomerID, so customers are inserted until the
                // newest id exceeds 250; the update then clears the territory of the highest id,
                // which is that customer.
                while (context.uspInsertIntoCustomer() <= 250) { }
                context.ExecuteCommand("update sales.customer set TerritoryID = null where CustomerID = (select max(CustomerID) from sales.customer)");
            }
            AssertWritesPasses("LinQQueryDataset", Program.GatherDataLinQQueryDataset);
        }

        [Fact]
        public void TheStoredProcedureReturnsTheNewCustomerThatTheDatabaseFilledIn()
        {
            using (var context = new RetriveUsingLinQfromSQLDataContext())
            {
                var id = context.uspInsertIntoCustomer();
                var customer = context.Customers.AsEnumerable().Single(c => c.CustomerID == id);
                // The procedure sets only what the database fills in; the account number is AW
                // plus the id padded to eight digits, so id 42 gives AW00000042.
                Assert.Equal(10, customer.TerritoryID);
                Assert.Equal('I', customer.CustomerType);
                Assert.Equal("AW" + id.ToString("00000000"), customer.AccountNumber);
                Assert.NotEqual(Guid.Empty, customer.rowguid);
            }
        }
    }
}

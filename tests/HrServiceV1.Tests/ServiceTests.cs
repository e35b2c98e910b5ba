/*
 * Checks DeptService and EmployeeService against fixed seed rows through each ResultModel's
 * StatusCode, Value and StatusMessage. xUnit builds a new ServiceTests for every test, so the
 * constructor reseeds before each one. Expected messages are rebuilt with string.Format over the
 * AppMessage templates, so a change to a template or to the arguments the services pass fails
 * here.
 */
using BssCoreV2.Localization;
using HrLibraryV1.Model.Erp;
using HrServiceV1.Service.Erp;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using Xunit;

namespace HrServiceV1.Tests
{
    // Runs against the database that db/setup.sh makes: each test empties the three tables and puts its rows in.
    public class ServiceTests
    {
        private readonly EmployeeService _employeeService = new EmployeeService();

        public ServiceTests()
        {
            using (var db = new ErpContext())
            {
                // One TRUNCATE empties all three tables before seeding, so the keys inserted below
                // do not clash with rows left by an earlier test.
                db.Database.ExecuteSqlRaw("TRUNCATE dept, jabatan, employee");
                // The dept with an empty code is there so the dept test can check that such rows
                // are left out.
                db.Dept.AddRange(new Dept { KodeDP = "", Nama = "Tanpa Kode" },
                    new Dept { KodeDP = "D1", Nama = "Keuangan" }, new Dept { KodeDP = "D2", Nama = "Produksi" });
                db.Jabatan.AddRange(new Jabatan { KodeJB = "J1", Nama = "Manajer" }, new Jabatan { KodeJB = "J2", Nama = "Staf" });
                // E1 and E2 share site S1 in different depts, and E3 is in D1 like E1 but at site
                // S2. This lets the tests tell the dept and site filters apart.
                db.Employee.AddRange(
                    new Employee { NIK = "E1", Nama = "Ani", KodeJB = "J1", KodeDP = "D1", KodeST = "S1" },
                    new Employee { NIK = "E2", Nama = "Budi", KodeJB = "J2", KodeDP = "D2", KodeST = "S1" },
                    new Employee { NIK = "E3", Nama = "Citra", KodeJB = "J2", KodeDP = "D1", KodeST = "S2" });
                db.SaveChanges();
            }
        }

        [Fact]
        public void DeptGet_LeavesOutEmptyCodes_SaysDataKosongWithoutRows_And500WhenTheDatabaseFails()
        {
            var result = new DeptService().Get();
            Assert.Equal(200, result.StatusCode);
            // Sorting the projected strings makes the check independent of the row order the
            // service returns.
            Assert.Equal(new[] { "D1:Keuangan", "D2:Produksi" },
                result.Value.Select(d => d.dept_code + ":" + d.dept_name).OrderBy(d => d));

            // Only dept is emptied and the employees remain. An empty dept table is expected to
            // give 200 with null Value, not an error code.
            using (var db = new ErpContext())
                db.Database.ExecuteSqlRaw("TRUNCATE dept");
            var empty = new DeptService().Get();
            Assert.Equal(200, empty.StatusCode);
            Assert.Null(empty.Value);
            Assert.Equal(string.Format(AppMessage.CORE_GET_FAIL, "Data Kosong", "*"), empty.StatusMessage);

            // Port 1 makes the connection fail. The finally clears the variable even if the assert
            // throws, so later contexts use the fallback string.
            Environment.SetEnvironmentVariable("ERP_CONNECTION", "Host=localhost;Port=1;Database=erp");
            try { Assert.Equal(500, new DeptService().Get().StatusCode); }
            finally { Environment.SetEnvironmentVariable("ERP_CONNECTION", null); }
        }

        [Fact]
        public void GetBySite_JoinsNames_AndAnswers404WithoutSite()
        {
            var result = _employeeService.Get("S1");
            Assert.Equal(200, result.StatusCode);
            Assert.Equal(new[] { "E1 Manajer Keuangan", "E2 Staf Produksi" },
                result.Value.Select(e => $"{e.nik} {e.jabatan} {e.departemen}").OrderBy(e => e));

            var noSite = _employeeService.Get("");
            Assert.Equal(404, noSite.StatusCode);
            Assert.Equal(string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, "Site", "Parameter Site Kosong"), noSite.StatusMessage);
        }

        [Fact]
        public void GetByNik_JoinsNames_And404WithoutNikOrForUnknownNik()
        {
            var result = _employeeService.GetByNik("E3");
            Assert.Equal(200, result.StatusCode);
            Assert.Equal(("Citra", "Staf", "Keuangan"), (result.Value.name, result.Value.jabatan, result.Value.departemen));

            var noNik = _employeeService.GetByNik(null);
            Assert.Equal(404, noNik.StatusCode);
            Assert.Equal(string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, "Nik", "Parameter Nik Kosong"), noNik.StatusMessage);

            // For an unknown NIK the message's {0} is the NIK itself, while in the empty case it
            // is the parameter name.
            var unknown = _employeeService.GetByNik("E9");
            Assert.Equal(404, unknown.StatusCode);
            Assert.Equal(string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, "E9", "Data Karyawan tidak ditemukan"), unknown.StatusMessage);
        }

        [Fact]
        public void GetByDeptSite_FiltersByBoth_And404WhenNoneFound()
        {
            // E3 is also in D1 but at S2, so a single match shows that both filters apply.
            var result = _employeeService.GetByDeptSite("D1", "S1");
            Assert.Equal(200, result.StatusCode);
            var employee = Assert.Single(result.Value);
            Assert.Equal(("E1", "Manajer", "Keuangan"), (employee.nik, employee.jabatan, employee.departemen));

            var none = _employeeService.GetByDeptSite("D2", "S2");
            Assert.Equal(404, none.StatusCode);
            Assert.Null(none.Value);
        }

        [Fact]
        public void GetNikByDeptSite_FindsTheEmployeeOnlyWithinDeptAndSite()
        {
            var result = _employeeService.GetNikByDeptSite("E3", "D1", "S2");
            Assert.Equal(200, result.StatusCode);
            Assert.Equal(("Citra", "Staf"), (result.Value.name, result.Value.jabatan));

            // E3 exists, but the wrong dept and then the wrong site each give 404, so the NIK
            // alone does not find it.
            Assert.Equal(404, _employeeService.GetNikByDeptSite("E3", "D2", "S2").StatusCode);
            Assert.Equal(404, _employeeService.GetNikByDeptSite("E3", "D1", "S1").StatusCode);
        }
    }
}

/*
 * Picks one service call from the first argument and passes the later arguments through Arg. Arg
 * gives null past the end of args instead of throwing. The default arm gives null, so usage goes
 * to stderr and the program exits with 1.
 */
using HrServiceV1.Service.Erp;
using System;
using System.Text.Json;

// Calls one of HrServiceV1's services as its caller would and prints the ResultModel as JSON.
string Arg(int i) => i < args.Length ? args[i] : null;

var deptService = new DeptService();
var employeeService = new EmployeeService();
object result = Arg(0) switch
{
    "dept" => deptService.Get(),
    "site" => employeeService.Get(Arg(1)),
    "nik" => employeeService.GetByNik(Arg(1)),
    "deptsite" => employeeService.GetByDeptSite(Arg(1), Arg(2)),
    "niksite" => employeeService.GetNikByDeptSite(Arg(1), Arg(2), Arg(3)),
    _ => null
};
if (result == null)
{
    Console.Error.WriteLine("usage: dept | site SITE | nik NIK | deptsite DEPT SITE | niksite NIK DEPT SITE");
    return 1;
}
Console.WriteLine(JsonSerializer.Serialize(result, new JsonSerializerOptions { WriteIndented = true }));
return 0;

/*
 * Carries one department's code and name, as DeptService.Get returns them.
 */
namespace HrServiceV1.ViewModel.Erp
{
    public class DeptViewModel
    {
        public string dept_code { get; set; }
        public string dept_name { get; set; }
    }
}

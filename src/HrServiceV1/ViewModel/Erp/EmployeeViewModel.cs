/*
 * Carries an employee's NIK, name, codes and looked-up names, as EmployeeService returns them.
 */
namespace HrServiceV1.ViewModel.Erp
{
    public class EmployeeViewModel
    {
        public string nik { get; set; }
        public string name { get; set; }
        public string kode_dp { get; set; }
        public string departemen { get; set; }
        public string kode_jb { get; set; }
        public string jabatan { get; set; }
        public string kode_st { get; set; }

        /// <summary>
        /// EmployeeService never sets is_active or tgl_masuk, so they stay null in its results.
        /// </summary>
        public bool? is_active { get; set; }
        public bool? tgl_masuk { get; set; }
    }
}

/*
 * Maps an employee table row keyed by nik. KodeJB and KodeDP hold codes of the Jabatan and Dept
 * keys, with no navigation properties. KodeST carries the site that the tests filter on.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HrLibraryV1.Model.Erp
{
    [Table("employee")]
    public class Employee
    {
        [Key, Column("nik")]
        public string NIK { get; set; }
        [Column("nama")]
        public string Nama { get; set; }
        [Column("kode_jb")]
        public string KodeJB { get; set; }
        [Column("kode_dp")]
        public string KodeDP { get; set; }
        [Column("kode_st")]
        public string KodeST { get; set; }
    }
}

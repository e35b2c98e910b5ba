/*
 * Maps a jabatan table row keyed by kode_jb, whose nama the employee results show as jabatan.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HrLibraryV1.Model.Erp
{
    [Table("jabatan")]
    public class Jabatan
    {
        [Key, Column("kode_jb")]
        public string KodeJB { get; set; }
        [Column("nama")]
        public string Nama { get; set; }
    }
}

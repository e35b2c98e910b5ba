/*
 * Maps a dept table row for EF Core, with kode_dp as primary key and nama as its name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HrLibraryV1.Model.Erp
{
    [Table("dept")]
    public class Dept
    {
        [Key, Column("kode_dp")]
        public string KodeDP { get; set; }
        [Column("nama")]
        public string Nama { get; set; }
    }
}

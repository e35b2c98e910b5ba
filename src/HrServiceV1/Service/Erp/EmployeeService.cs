/*
 * Looks up employees through EmployeeLayer and fills in the jabatan and departemen names by
 * matching KodeJB in JabatanLayer and KodeDP in DeptLayer. Every public method wraps its outcome
 * in a ResultModel. A success gives status 200 with Value set, an empty required parameter gives
 * 404, and any exception gives 500 with its message. GetByNik, GetByDeptSite and GetNikByDeptSite
 * also return 404 when nothing matches. Each returned employee triggers its own JabatanLayer.Get()
 * call, and its own DeptLayer.Get() call where departemen is filled, so lookup cost grows with the
 * number of rows returned.
 */
using BssCoreV2.Extension;
using BssCoreV2.Localization;
using HrLibraryV1.Layer;
using HrLibraryV1.Model.Erp;
using HrServiceV1.ViewModel.Erp;
using System;
using System.Collections.Generic;
using System.Linq;


namespace HrServiceV1.Service.Erp
{
    public class EmployeeService
    {
        /// <summary>
        /// The three layers are assigned only in the constructors and never reassigned, so every
        /// call on one instance uses the same layer objects.
        /// </summary>
        private EmployeeLayer _empLayer;
        private JabatanLayer _jabatanLayer;
        private DeptLayer _deptLayer;

        public EmployeeService()
        {
            _empLayer = new EmployeeLayer();
            _jabatanLayer = new JabatanLayer();
            _deptLayer = new DeptLayer();
        }

        /// <summary>
        /// Nothing here checks the layers for null. A null layer would fail only when a method uses
        /// it, and that method's catch would then report status 500.
        /// </summary>
        public EmployeeService(EmployeeLayer empLayer, JabatanLayer jabatanLayer, DeptLayer deptLayer)
        {
            _empLayer = empLayer;
            _jabatanLayer = jabatanLayer;
            _deptLayer = deptLayer;
        }

        public ResultModel<List<EmployeeViewModel>> Get(string site)
        {
            var ar_result = new ResultModel<List<EmployeeViewModel>>();
            try
            {
                // The full employee list is fetched and materialized before the site parameter is
                // checked.
                var _result = _empLayer.Get().ToList();
                // Site is required here: null or empty gives 404 rather than the unfiltered list.
                if ((site != null) && (site != ""))
                {
                    // Matches KodeST exactly and case-sensitively. A site with no employees still
                    // gives 200 with an empty list.
                    _result = _result.Where(j => j.KodeST == site).ToList();
                    var _selectData = _result.Select(x => new EmployeeViewModel
                    {
                        nik = x.NIK,
                        name = x.Nama,
                        kode_jb = x.KodeJB,
                        kode_dp = x.KodeDP,
                        kode_st = x.KodeST
                    });

                    // Materializing here makes the loop below edit the same objects that are
                    // returned. Over the lazy projection, each enumeration would create fresh view
                    // models and the assigned names would be lost.
                    var _data = _selectData.ToList();
                    foreach (var item in _data)
                    {
                        // Takes the first matching name, or null if no code matches. Equals is
                        // called on the layer's own code, so a layer row with a null KodeJB or
                        // KodeDP throws, and the whole call becomes status 500.
                        item.jabatan = _jabatanLayer.Get().Where(x => x.KodeJB.Equals(item.kode_jb)).Select(j => j.Nama).FirstOrDefault();
                        item.departemen = _deptLayer.Get().Where(x => x.KodeDP.Equals(item.kode_dp)).Select(j => j.Nama).FirstOrDefault();
                    }

                    ar_result.Value = _data;
                    ar_result.StatusCode = 200;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_SUCCESS);
                }
                else
                {
                    ar_result.StatusCode = 404;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, "Site", "Parameter Site Kosong");
                }

            }
            catch (Exception ex)
            {
                ar_result.StatusCode = 500;
                // Only ex.Message is reported, unlike DeptService, which looks two inner
                // exceptions deep. The site value fills the message's second argument.
                ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_FAIL, ex.Message, site);
            }

            return ar_result;
        }

        public ResultModel<EmployeeViewModel> GetByNik(string nik)
        {
            var ar_result = new ResultModel<EmployeeViewModel>();
            try
            {
                var _data = _empLayer.Get().ToList();
                // Nik is required; null or empty skips the lookup and gives 404.
                if ((nik != null) && (nik != ""))
                {

                    // Takes the first employee with an exact NIK match; any later duplicates are
                    // ignored.
                    var _result = _data.Where(j => j.NIK == nik).FirstOrDefault();
                    if (_result == null)
                    {
                        ar_result.StatusCode = 404;
                        ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, nik, "Data Karyawan tidak ditemukan");
                        // Returns early so the 404 is not overwritten by the mapping and success
                        // status below.
                        return ar_result;
                    }

                    var _selectData = new EmployeeViewModel();
                    _selectData.nik = _result.NIK;
                    _selectData.name = _result.Nama;
                    _selectData.kode_jb = _result.KodeJB;
                    _selectData.kode_dp = _result.KodeDP;
                    _selectData.kode_st = _result.KodeST;

                    // These are the same code-to-name lookups as in Get, done once for the single
                    // employee.
                    _selectData.jabatan = _jabatanLayer.Get().Where(x => x.KodeJB.Equals(_selectData.kode_jb)).Select(j => j.Nama).FirstOrDefault();
                    _selectData.departemen = _deptLayer.Get().Where(x => x.KodeDP.Equals(_selectData.kode_dp)).Select(j => j.Nama).FirstOrDefault();

                    ar_result.Value = _selectData;
                    ar_result.StatusCode = 200;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_SUCCESS);

                }
                else
                {
                    ar_result.StatusCode = 404;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, "Nik", "Parameter Nik Kosong");
                }
            }
            catch (Exception ex)
            {
                ar_result.StatusCode = 500;
                ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_FAIL, ex.Message, nik);
            }
            return ar_result;
        }

        public ResultModel<List<EmployeeViewModel>> GetByDeptSite(string dept, string site)
        {
            var ar_result = new ResultModel<List<EmployeeViewModel>>();
            try
            {
                // Dept and site are both optional filters, and an empty one is skipped. With
                // neither given, every employee is returned.
                var _result = _empLayer.Get().AsQueryable();
                if ((dept != null) && (dept != ""))
                    _result = _result.Where(x => x.KodeDP == dept);

                if ((site != null) && (site != ""))
                    _result = _result.Where(x => x.KodeST == site);


                // Count() enumerates the filtered sequence, and ToList below enumerates it again.
                // No match gives 404 here, not an empty 200 as in Get.
                if (_result.Count() > 0)
                {


                    var _selectData = _result.Select(x => new EmployeeViewModel
                    {
                        nik = x.NIK,
                        name = x.Nama,
                        kode_jb = x.KodeJB,
                        kode_dp = x.KodeDP,
                        kode_st = x.KodeST
                    });

                    var _data = _selectData.ToList();
                    foreach (var item in _data)
                    {
                        item.jabatan = _jabatanLayer.Get().Where(x => x.KodeJB.Equals(item.kode_jb)).Select(j => j.Nama).FirstOrDefault();
                        item.departemen = _deptLayer.Get().Where(x => x.KodeDP.Equals(item.kode_dp)).Select(j => j.Nama).FirstOrDefault();
                    }

                    ar_result.Value = _data;
                    ar_result.StatusCode = 200;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_SUCCESS);

                }
                else
                {
                    ar_result.StatusCode = 404;
                    // The label joins both filters. For example, dept "D1" with a null site gives
                    // "D1-", because concatenating null adds nothing.
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, dept + "-" + site, "Data Karyawan tidak ditemukan");
                }
            }
            catch (Exception ex)
            {
                ar_result.StatusCode = 500;
                // Only the site value is reported alongside the exception message, even when dept
                // was given.
                ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_FAIL, ex.Message, site);
            }

            return ar_result;
        }

        public ResultModel<EmployeeViewModel> GetNikByDeptSite(string nik, string dept, string site)
        {
            var ar_result = new ResultModel<EmployeeViewModel>();
            try
            {
                // Dept and site narrow the rows before the nik lookup. An employee whose NIK
                // exists but who sits outside the given dept or site therefore gets 404.
                var _data = _empLayer.Get().AsQueryable();
                if ((dept != null) && (dept != ""))
                    _data = _data.Where(x => x.KodeDP == dept);

                if ((site != null) && (site != ""))
                    _data = _data.Where(x => x.KodeST == site);

                // Unlike dept and site, nik is required; null or empty gives 404.
                if ((nik != null) && (nik != ""))
                {

                    var _result = _data.Where(j => j.NIK == nik).FirstOrDefault();
                    if (_result == null)
                    {
                        ar_result.StatusCode = 404;
                        ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, nik, "Data Karyawan tidak ditemukan");
                        return ar_result;
                    }

                    var _selectData = new EmployeeViewModel();
                    _selectData.nik = _result.NIK;
                    _selectData.name = _result.Nama;
                    _selectData.kode_jb = _result.KodeJB;
                    _selectData.kode_dp = _result.KodeDP;
                    _selectData.kode_st = _result.KodeST;

                    // Only jabatan is looked up in this method, so departemen stays null in its
                    // result.
                    _selectData.jabatan = _jabatanLayer.Get().Where(x => x.KodeJB.Equals(_selectData.kode_jb)).Select(j => j.Nama).FirstOrDefault();

                    ar_result.Value = _selectData;
                    ar_result.StatusCode = 200;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_SUCCESS);

                }
                else
                {
                    ar_result.StatusCode = 404;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_PARAMETER_FAIL, "Nik", "Parameter Nik kososng");
                }
            }
            catch (Exception ex)
            {

                ar_result.StatusCode = 500;
                ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_FAIL, ex.Message, nik);
            }

            return ar_result;
        }

    }


}

/*
 * Reads departments from a DeptLayer, drops any whose code is an empty string, and maps each one
 * to a DeptViewModel. The result is wrapped in a ResultModel with a status code and message. Any
 * exception is caught and reported as status 500 instead of propagating to the caller.
 */
using BssCoreV2.Extension;
using BssCoreV2.Localization;
using HrLibraryV1.Layer;
using HrServiceV1.ViewModel.Erp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HrServiceV1.Service.Erp
{
    public class DeptService
    {
        private DeptLayer _deptLayer;

        public DeptService()
        {
            _deptLayer = new DeptLayer();
        }

        /// <summary>
        /// Uses a DeptLayer instance supplied by the caller instead of creating the default one.
        /// </summary>
        public DeptService(DeptLayer deptLayer)
        {
            _deptLayer = deptLayer;
        }

        public ResultModel<List<DeptViewModel>> Get()
        {
            var ar_result = new ResultModel<List<DeptViewModel>>();
            try
            {
                // Only an exact empty string is excluded, so a row whose KodeDP is null passes
                // this filter.
                var _data = _deptLayer.Get().Where(x => x.KodeDP != "");

                var _result = _data.Select(x => new DeptViewModel
                {
                    dept_code = x.KodeDP,
                    dept_name = x.Nama
                }).ToList();
                // An empty list still returns status 200, but Value stays unset and the message is
                // the failure text.
                if (_result.Count > 0)
                {
                    ar_result.Value = _result;
                    ar_result.StatusCode = 200;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_SUCCESS);
                }
                else
                {
                    ar_result.StatusCode = 200;
                    ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_FAIL, "Data Kosong", "*");
                }
            }
            catch (Exception ex)
            {
                // Reports the exception two levels down when one exists. With no inner exception,
                // or only one level, the top-level message is used instead.
                var _contentexc = (ex.InnerException?.InnerException == null) ? ex.Message : ex.InnerException.InnerException.ToString();
                ar_result.StatusCode = 500;
                ar_result.StatusMessage = string.Format(AppMessage.CORE_GET_FAIL, _contentexc, "*");
            }

            return ar_result;
        }

    }
}

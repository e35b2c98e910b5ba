// Stand-in for the maker's BssCoreV2 core library: only the messages HrServiceV1 uses.
namespace BssCoreV2.Localization
{
    public static class AppMessage
    {
        public const string CORE_GET_SUCCESS = "Data berhasil diambil";
        // {0} the reason, {1} the key asked for
        public const string CORE_GET_FAIL = "Data gagal diambil: {0} (kunci: {1})";
        // {0} the parameter or key, {1} the reason
        public const string CORE_GET_PARAMETER_FAIL = "Parameter {0} tidak valid: {1}";
    }
}

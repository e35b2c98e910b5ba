// Stand-in for the maker's BssCoreV2 core library: only the members HrServiceV1 uses.
namespace BssCoreV2.Extension
{
    public class ResultModel<T>
    {
        public T Value { get; set; }
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }
    }
}

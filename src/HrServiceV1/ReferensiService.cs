/*
 * Declares HrServiceHost, a public class with no members or behavior.
 */
namespace HrServiceV1
{
    public class HrServiceHost
    {

    }
}

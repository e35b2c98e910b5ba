/*
 * Gives the employee table BaseLayer's read-all Get, with no filtering.
 */
using HrLibraryV1.Model.Erp;

namespace HrLibraryV1.Layer
{
    public class EmployeeLayer : BaseLayer<Employee>
    {
    }
}

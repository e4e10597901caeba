// Stand-in for the contract of the loader program MainFormWithIterface, which loads draw methods and calls them by name:
// only the member that a draw method implements.
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], System.Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}

/*
 * Declares a cancel request whose implementers report the outcome as a bool.
 */
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
    internal interface ICancelable
    {
        bool Cancel();
    }
}

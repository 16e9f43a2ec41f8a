/*
 * Declares a callback signature taking a RodzajLogu value and a string argument.
 */
namespace PriraTro
{
    public delegate void MethodInvoker2(RodzajLogu typ, string argument);
}

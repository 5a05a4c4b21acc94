/*
 * Stand-in for the SmartLocalization plug-in: Store.cs names the namespace and uses nothing in it.
 */
namespace SmartLocalization
{
}

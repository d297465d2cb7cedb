/*
 * Declares a callback type taking an int connection flag, a long address and caller-supplied
 * state.
 */
namespace wbtapiM {
    public delegate void _onAclChange(int is_connected, long addr, object userData);
}

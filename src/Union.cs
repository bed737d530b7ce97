/*
 * Lets a float's four bytes be read one by one through fields that share offset 0, so frmWrite can
 * put them in register order.
 */
using System.Runtime.InteropServices;

namespace PelvaTec
{
    // Четыре байта поверх float: byte1 - младший байт
    [StructLayout(LayoutKind.Explicit)]
    public struct Union
    {
        [FieldOffset(0)] public float fValue;
        [FieldOffset(0)] public byte byte1;
        [FieldOffset(1)] public byte byte2;
        [FieldOffset(2)] public byte byte3;
        [FieldOffset(3)] public byte byte4;
    }
}

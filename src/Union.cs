/*
 * Overlays a four-byte float with its bytes, so fValue and byte1..byte4 read and write the same
 * memory.
 */
using System.Runtime.InteropServices;

[StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 4)]
public struct Union
{
    [FieldOffset(0)]
    public float fValue;

    [FieldOffset(0)] 
    public byte byte1;
    
    [FieldOffset(1)]
    public byte byte2;  

    [FieldOffset(2)]
    public byte byte3; 

    [FieldOffset(3)]
    public byte byte4; 
}

/*
 * A single static StringBuilder with initial capacity 64, shared by every caller.
 */
using System.Text;

public static class TTKTemp
{
    public static readonly StringBuilder fStr64 = new StringBuilder(64);
}

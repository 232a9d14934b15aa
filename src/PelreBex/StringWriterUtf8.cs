/*
 * StringWriter reporting UTF-8, so XML written through it declares utf-8 instead of utf-16.
 */
using System.IO;
using System.Text;

namespace PelreBex
{
  public class StringWriterUtf8 : StringWriter
  {
    public StringWriterUtf8(StringBuilder sb) : base(sb)
    { }

    public override Encoding Encoding => Encoding.UTF8;
  }
}

/*
 * Writes a check's results as an XML document through the printing base listener. The constructor
 * emits the declaration, a stylesheet instruction, an optional banner and the opening root
 * element. startCheck opens a check element carrying the options as attributes, each set becomes a
 * set element holding block elements and an optional text child, and endCheck writes the summary
 * and closes check and root. Elements nest properly only if calls come as startCheck, then
 * startSet, block and endSet per set, then endCheck once.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using cli = System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
    internal sealed class XmlAuditWriter : PrintingAuditListener
    {
        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        private string EscapeAttribute(string value)
        {
            // Ampersands go first, so the entities written for quotes and angle brackets stay as
            // they are.
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// The prologue is written at construction, and the root element opened here is closed only
        /// by endCheck.
        /// </summary>
        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public XmlAuditWriter(java.io.OutputStream output, bool includeBanner)
            : base(output)
        {
            WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            WriteLine("<?xml-stylesheet href=\"simian.xsl\" type=\"text/xsl\"?>");
            // When requested, the banner goes inside an XML comment ahead of the root element.
            if (includeBanner)
            {
                WriteLine("<!--");
                WriteLine("Similarity Analyser 2.3.33 - http://www.similarity-tools.example/simian\nCopyright (c) 2003-2011 Example Author.  All rights reserved.\nSimian is not free unless used solely for non-commercial or evaluation purposes.");
                WriteLine("-->");
            }
            WriteLine("<simian version=\"2.3.33\">");
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void startCheck(Options options)
        {
            Guard.RequireNotNull(options, "options");
            var stringBuilder = new java.lang.StringBuilder();
            stringBuilder.append("    <check");
            // Attributes follow the options map's iteration order; e.g. options a=1 and b=x&y give
            // <check a="1" b="x&amp;y">.
            java.util.Iterator iterator = options.getOptions().entrySet().iterator();
            while (iterator.hasNext())
            {
                var entry = (java.util.Map.Entry)iterator.next();
                // Option keys are plain names; their values are escaped as attribute text.
                stringBuilder.append(' ').append(entry.getKey()).append("=\"").append(EscapeAttribute(java.lang.Object.instancehelper_toString(entry.getValue()))).append('"');
            }
            stringBuilder.append('>');
            WriteLine(stringBuilder.toString());
        }

        public override void fileProcessed(SourceFile sourceFile)
        {
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void startSet(int lineCount)
        {
            // lineCount goes out as a decimal integer, e.g. 6 gives <set lineCount="6">; endSet
            // closes the element.
            WriteLine(new java.lang.StringBuilder().append("        <set lineCount=\"").append(lineCount).append("\">").toString());
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void block(Block block)
        {
            Guard.RequireNotNull(block, "block");
            // Only the file name needs escaping here, since line numbers are integers; a name such
            // as a&b.cs is written as a&amp;b.cs.
            WriteLine(new java.lang.StringBuilder().append("            <block sourceFile=\"").append(EscapeAttribute(block.getSourceFile().getFilename())).append("\" startLineNumber=\"").append(block.getStartLineNumber()).append("\" endLineNumber=\"").append(block.getEndLineNumber()).append("\"/>").toString());
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void endSet(string text)
        {
            // A null text skips the text element entirely, but the set element is closed either
            // way.
            if (text != null)
            {
                WriteLine("            <text>");
                Write("<![CDATA[");
                // Each "]]" ends one section and the next begins, e.g. "a]]>b" becomes
                // "a]]]]><![CDATA[>b", so the text itself can never close the CDATA early and
                // every bracket is kept.
                Write(text.Replace("]]", "]]]]><![CDATA["));
                WriteLine("]]>");
                WriteLine("            </text>");
            }
            WriteLine("        </set>");
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void endCheck(CheckSummary summary)
        {
            // Summary attributes follow a fixed order that leaves out the duplicate line
            // percentage.
            WriteLine(new java.lang.StringBuilder().append("        <summary duplicateFileCount=\"").append(summary.getDuplicateFileCount()).append("\" duplicateLineCount=\"").append(summary.getDuplicateLineCount()).append("\" duplicateBlockCount=\"").append(summary.getDuplicateBlockCount()).append("\" totalFileCount=\"").append(summary.getTotalFileCount()).append("\" totalRawLineCount=\"").append(summary.getTotalRawLineCount()).append("\" totalSignificantLineCount=\"").append(summary.getTotalSignificantLineCount()).append("\" processingTime=\"").append(summary.getProcessingTime()).append("\"/>").toString());
            WriteLine("    </check>");
            WriteLine("</simian>");
            // Base handling runs only after the closing tags have been written.
            base.endCheck(summary);
        }
    }
}

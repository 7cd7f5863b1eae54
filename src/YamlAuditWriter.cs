/*
 * Writes a check's results as a YAML document through the printing base listener. The constructor
 * starts with "---", an optional banner as comment lines, then a simian mapping with a version and
 * a checks sequence. startCheck adds one check item keyed by the options plus a sets list; each
 * set becomes an item with lineCount and blocks, and endSet adds its text. Nesting rests only on
 * indentation, so calls must arrive as startCheck, the sets, then endCheck.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using cli = System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
    internal sealed class YamlAuditWriter : PrintingAuditListener
    {
        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        private string EscapeDoubleQuoted(string value)
        {
            // Backslashes are doubled first; then quotes become \" and newlines become \n, so the
            // value stays on one line inside a double-quoted scalar.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n");
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public YamlAuditWriter(java.io.OutputStream output, bool includeBanner)
            : base(output)
        {
            WriteLine("---");
            if (includeBanner)
            {
                Write("# ");
                // Each newline in the banner becomes a newline followed by "# ", so every banner
                // line stays a comment; e.g. "A\nB" prints "# A" then "# B".
                WriteLine(java.lang.String.instancehelper_replaceAll("Similarity Analyser 2.3.33 - http://www.similarity-tools.example/simian\nCopyright (c) 2003-2011 Example Author.  All rights reserved.\nSimian is not free unless used solely for non-commercial or evaluation purposes.", "\\n", "\n# "));
            }
            WriteLine("simian:");
            WriteLine("  version: \"2.3.33\"");
            WriteLine("  checks:");
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void startCheck(Options options)
        {
            Guard.RequireNotNull(options, "options");
            // Only the first option gets the "- " item marker; later ones get two spaces so they
            // line up as keys of the same item, e.g. "    - a: 1" then "      b: 2".
            string prefix = "- ";
            java.util.Iterator iterator = options.getOptions().entrySet().iterator();
            while (iterator.hasNext())
            {
                var entry = (java.util.Map.Entry)iterator.next();
                WriteLine(new java.lang.StringBuilder().append("    ").append(prefix).append(entry.getKey()).append(": ").append(entry.getValue()).toString());
                prefix = "  ";
            }
            WriteLine("      sets:");
        }

        public override void fileProcessed(SourceFile sourceFile)
        {
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void startSet(int lineCount)
        {
            // Each set is an item under sets with its blocks list beneath, e.g. lineCount 6 gives
            // "        - lineCount: 6".
            WriteLine(new java.lang.StringBuilder().append("        - lineCount: ").append(lineCount).toString());
            WriteLine("          blocks:");
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void block(Block block)
        {
            Guard.RequireNotNull(block, "block");
            // The file name is double-quoted and escaped; the two line numbers follow as plain
            // integers at the same indentation as sourceFile.
            WriteLine(new java.lang.StringBuilder().append("            - sourceFile: \"").append(EscapeDoubleQuoted(block.getSourceFile().getFilename())).append("\"").toString());
            WriteLine(new java.lang.StringBuilder().append("              startLineNumber: ").append(block.getStartLineNumber()).toString());
            WriteLine(new java.lang.StringBuilder().append("              endLineNumber: ").append(block.getEndLineNumber()).toString());
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void endSet(string text)
        {
            // Nothing closes a set, since indentation alone ends it, so a null text writes nothing
            // here.
            if (text != null)
            {
                // text is indented like blocks, so it belongs to the current set item.
                Write("          text: \"");
                Write(EscapeDoubleQuoted(text));
                WriteLine("\"");
            }
        }

        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public override void endCheck(CheckSummary summary)
        {
            // summary is indented like sets, making it a key of the current check item.
            WriteLine("      summary:");
            WriteLine(new java.lang.StringBuilder().append("        duplicateFileCount: ").append(summary.getDuplicateFileCount()).toString());
            WriteLine(new java.lang.StringBuilder().append("        duplicateLineCount: ").append(summary.getDuplicateLineCount()).toString());
            WriteLine(new java.lang.StringBuilder().append("        duplicateBlockCount: ").append(summary.getDuplicateBlockCount()).toString());
            WriteLine(new java.lang.StringBuilder().append("        totalFileCount: ").append(summary.getTotalFileCount()).toString());
            WriteLine(new java.lang.StringBuilder().append("        totalRawLineCount: ").append(summary.getTotalRawLineCount()).toString());
            WriteLine(new java.lang.StringBuilder().append("        totalSignificantLineCount: ").append(summary.getTotalSignificantLineCount()).toString());
            WriteLine(new java.lang.StringBuilder().append("        processingTime: ").append(summary.getProcessingTime()).toString());
            base.endCheck(summary);
        }
    }
}

/*
 * Totals reported when a check ends; the XML and YAML writers print all of them except the
 * duplicate line percentage.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface CheckSummary
    {
        int getDuplicateFileCount();

        int getDuplicateLineCount();

        int getDuplicateBlockCount();

        int getDuplicateLinePercentage();

        int getTotalFileCount();

        int getTotalRawLineCount();

        int getTotalSignificantLineCount();

        long getProcessingTime();
    }
}

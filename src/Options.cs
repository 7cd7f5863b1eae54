/*
 * Holds parser settings in a sorted map keyed by option. A key's presence means the option is on,
 * and its value is the setting. Single-valued options store their value directly, while
 * multi-valued options collect values into a set. Passing null removes the key either way. A new
 * instance starts with threshold 6 and five case and modifier options enabled, while clear() keeps
 * only the threshold.
 */
namespace com.obnovan.simian
{
    public sealed class Options
    {
        /// <summary>
        /// A TreeMap, so Option keys must be mutually comparable and ToString lists entries in key
        /// order.
        /// </summary>
        private readonly java.util.Map options;

        public const int MINIMUM_THRESHOLD = 2;

        public const int DEFAULT_THRESHOLD = 6;

        public bool hasOption(Option o)
        {
            Guard.RequireNotNull(o, "option");
            return this.options.containsKey(o);
        }

        public object getOption(Option o)
        {
            Guard.RequireNotNull(o, "option");
            return this.options.get(o);
        }

        public int getThreshold()
        {
            // The constructor and clear both store this entry. If setOption with null removes it,
            // the null returned here fails on unboxing.
            return ((java.lang.Integer)this.getOption(Option.THRESHOLD)).intValue();
        }

        public override string ToString()
        {
            return this.options.ToString();
        }

        public void setThreshold(int i)
        {
            // Values below 2 throw IllegalStateException before anything is stored, e.g. 1 is
            // rejected while 2 is accepted.
            Guard.RequireTrue(i >= MINIMUM_THRESHOLD, "threshold can't be less than 2");
            this.setOption(Option.THRESHOLD, java.lang.Integer.valueOf(i));
        }

        public void setOption(Option o, bool b)
        {
            // False maps to null, so switching a flag off deletes its key rather than storing
            // false, and hasOption then reports it as absent.
            this.setOption(o, b ? java.lang.Boolean.TRUE : null);
        }

        public void setOption(Option o, object value)
        {
            if (o.isMultiValued())
            {
                this.SetMultiValuedOption(o, value);
            }
            else
            {
                this.SetSingleValuedOption(o, value);
            }
        }

        private void SetMultiValuedOption(Option option, object value)
        {
            if (value != null)
            {
                // Values accumulate: each non-null call adds one more to the option's set. For
                // example, two calls with different block markers leave a set of two, and a later
                // null call drops them all.
                java.util.Set values = (java.util.Set)this.options.get(option);
                if (values == null)
                {
                    values = new java.util.HashSet();
                    this.options.put(option, values);
                }
                values.add(value);
            }
            else
            {
                this.options.remove(option);
            }
        }

        private void SetSingleValuedOption(Option option, object value)
        {
            if (value != null)
            {
                this.options.put(option, value);
            }
            else
            {
                this.options.remove(option);
            }
        }

        public Options()
        {
            this.options = new java.util.TreeMap();
            this.setThreshold(DEFAULT_THRESHOLD);
            this.setOption(Option.IGNORE_MODIFIERS, true);
            this.setOption(Option.IGNORE_CURLY_BRACES, true);
            this.setOption(Option.IGNORE_CHARACTER_CASE, true);
            this.setOption(Option.IGNORE_STRING_CASE, true);
            this.setOption(Option.IGNORE_IDENTIFIER_CASE, true);
        }

        public void clear()
        {
            this.options.clear();
            this.setThreshold(DEFAULT_THRESHOLD);
        }

        public java.util.Map getOptions()
        {
            // Callers get a read-only view, so changes must go through setOption.
            return java.util.Collections.unmodifiableMap(this.options);
        }

        public override int GetHashCode()
        {
            return this.options.GetHashCode();
        }
    }
}

/*
 * Converts an email-format choice between its string form, EmailFormat[...] with '|'-separated
 * fields, and an object holding the parsed strategy, default format and per-format patterns. The
 * static Format methods build the string and parse reads it back, so both must agree on field
 * order and exact text. Strategy 0 defers to the mailing's format, 1 fixes one MIME format, and 2
 * names an attribute and stores a pattern for each non-default format. Instances come only from
 * parse, since the constructor is protected, and the getters just return what parse set.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Property
{
    [ComVisible(true)]
    public class FormatChoicePropertyFormatter
    {
        private const string PREFIX = "EmailFormat[";
        private const string SUFFIX = "]";

        [ComVisible(true)]
        public const int MAILING_FORMAT_STRATEGY  = 0;
        [ComVisible(true)]
        public const int FIXED_STRATEGY           = 1;
        [ComVisible(true)]
        public const int ATTRIBUTE_STRATEGY       = 2;
        [ComVisible(true)]
        public const string PLAIN_TEXT_FORMAT     = "text/plain";
        [ComVisible(true)]
        public const string HTML_TEXT_FORMAT      = "text/html";
        [ComVisible(true)]
        public const string MULTIPART_FORMAT      = "multipart";

        /// <summary>
        /// Set only by parse; fields that do not apply to the chosen strategy keep their defaults,
        /// so format is null for strategy 0, and attributeId and the patterns stay 0 and null
        /// unless the strategy is 2.
        /// </summary>
        protected int choiceStategy;
        protected int attributeId;
        protected string plainTextPattern;
        protected string htmlTextPattern;
        protected string multipartPattern;
        protected string format;

        protected FormatChoicePropertyFormatter() { }

        [ComVisible(true)]
        public static FormatChoicePropertyFormatter parse(Property property)
        {
            string formatChoice = property.GetInternalValue();
            FormatChoicePropertyFormatter f = new FormatChoicePropertyFormatter();
            // A null or empty value is treated the same as EmailFormat[0], the mailing strategy.
            if (formatChoice == null || formatChoice.Length == 0)
            {
                f.choiceStategy = MAILING_FORMAT_STRATEGY;
                return f;
            }
            if (formatChoice.StartsWith(PREFIX) && formatChoice.EndsWith(SUFFIX))
            {
                // Strips the wrapper, so EmailFormat[1|text/html] leaves fc as 1|text/html.
                string fc = formatChoice.Substring(PREFIX.Length, formatChoice.Length - PREFIX.Length - SUFFIX.Length);
                if ("0".Equals(fc))
                {
                    f.choiceStategy = MAILING_FORMAT_STRATEGY;
                    return f;
                }
                // Fixed choices must match one of these three strings exactly; any other text
                // after 1| splits into fewer than six fields and ends in the final throw.
                if ("1|text/plain".Equals(fc))
                {
                    f.choiceStategy = FIXED_STRATEGY;
                    f.format = PLAIN_TEXT_FORMAT;
                    return f;
                }
                if ("1|text/html".Equals(fc))
                {
                    f.choiceStategy = FIXED_STRATEGY;
                    f.format = HTML_TEXT_FORMAT;
                    return f;
                }
                if ("1|multipart".Equals(fc))
                {
                    f.choiceStategy = FIXED_STRATEGY;
                    f.format = MULTIPART_FORMAT;
                    return f;
                }
                // Attribute choices need exactly six fields in the order 2, attributeId, html,
                // plain, multipart, default format; a '|' inside a pattern changes the count and
                // the value is rejected.
                string[] s = fc.Split('|');
                if (s.Length == 6 && "2".Equals(s[0]))
                {
                    try
                    {
                        f.choiceStategy = ATTRIBUTE_STRATEGY;
                        // A non-numeric attributeId makes int.Parse throw, and the catch turns
                        // that into the same ArgumentException as any other bad value.
                        f.attributeId = int.Parse(s[1]);
                        f.htmlTextPattern = s[2];
                        f.plainTextPattern = s[3];
                        f.multipartPattern = s[4];
                        string pf = s[5];
                        // An unknown default format leaves the try without returning, so the
                        // half-filled object is dropped and the final throw runs.
                        if (PLAIN_TEXT_FORMAT.Equals(pf))
                        {
                            f.format = PLAIN_TEXT_FORMAT;
                            return f;
                        }
                        if (HTML_TEXT_FORMAT.Equals(pf))
                        {
                            f.format = HTML_TEXT_FORMAT;
                            return f;
                        }
                        if (MULTIPART_FORMAT.Equals(pf))
                        {
                            f.format = MULTIPART_FORMAT;
                            return f;
                        }
                    }
                    catch (Exception)
                    {
                        throw new ArgumentException("illegal mail choise format: " + formatChoice);
                    }
                }
            }
            throw new ArgumentException("illegal mail choise format: " + formatChoice);
        }

        [ComVisible(true)]
        public int GetChoiceStategy()
        {
            return choiceStategy;
        }

        [ComVisible(true)]
        public int GetAttributeId()
        {
            return attributeId;
        }

        /// <summary>
        /// For the default format this returns an empty string after a round trip, because
        /// FormatAttributeChoice writes nothing in that slot; for strategies 0 and 1 all three
        /// patterns are null.
        /// </summary>
        [ComVisible(true)]
        public string GetPattern(string format)
        {
            if (PLAIN_TEXT_FORMAT.Equals(format))
            {
                return plainTextPattern;
            }
            if (HTML_TEXT_FORMAT.Equals(format))
            {
                return htmlTextPattern;
            }
            if (MULTIPART_FORMAT.Equals(format))
            {
                return multipartPattern;
            }

            throw new ArgumentException("unknown format: " + format);
        }

        [ComVisible(true)]
        public string GetDefaultFormat()
        {
            return format;
        }

        [ComVisible(true)]
        public static string FormatMailingChoice()
        {
            // Yields EmailFormat[0], which parse maps back to the mailing strategy.
            return PREFIX + 0 + SUFFIX;
        }

        [ComVisible(true)]
        public static string FormatFixedChoice(string format)
        {
            checkFormat(format);
            // For text/html this gives EmailFormat[1|text/html], one of the three exact strings
            // parse accepts.
            return PREFIX + 1 + "|" + format + SUFFIX;
        }

        [ComVisible(true)]
        public static string FormatAttributeChoice(int attributeId, string defaultFormat, string plainTextPattern, string htmlTextPattern, string multipartPattern)
        {
            // The pattern for the default format is discarded, since that format needs none, and
            // the other two must be non-empty.
            if (PLAIN_TEXT_FORMAT.Equals(defaultFormat))
            {
                plainTextPattern = null;
                if (htmlTextPattern == null || htmlTextPattern.Length == 0)
                {
                    throw new ArgumentException("htmlTextPattern - illegal value: " + htmlTextPattern);
                }
                if (multipartPattern == null || multipartPattern.Length == 0)
                {
                    throw new ArgumentException("multipartPattern - illegal value: " + multipartPattern);
                }
            }
            else if (HTML_TEXT_FORMAT.Equals(defaultFormat))
            {
                htmlTextPattern = null;
                if (plainTextPattern == null || plainTextPattern.Length == 0)
                {
                    throw new ArgumentException("plainTextPattern - illegal value: " + plainTextPattern);
                }
                if (multipartPattern == null || multipartPattern.Length == 0)
                {
                    throw new ArgumentException("multipartPattern - illegal value: " + multipartPattern);
                }
            }
            else if (MULTIPART_FORMAT.Equals(defaultFormat))
            {
                multipartPattern = null;
                if (plainTextPattern == null || plainTextPattern.Length == 0)
                {
                    throw new ArgumentException("plainTextPattern - illegal value: " + plainTextPattern);
                }
                if (htmlTextPattern == null || htmlTextPattern.Length == 0)
                {
                    throw new ArgumentException("htmlTextPattern - illegal value: " + htmlTextPattern);
                }
            }
            else
            {
                throw new ArgumentException("unknown defaultFormat: " + defaultFormat);
            }

            // Patterns are written html, plain, multipart, which differs from the parameter order;
            // the discarded one is null and concatenates as nothing. Example: 7, text/plain, any
            // plain pattern, H, M gives EmailFormat[2|7|H||M|text/plain].
            return PREFIX + 2 + "|" + attributeId + "|" + htmlTextPattern + "|" + plainTextPattern + "|" + multipartPattern + "|" + defaultFormat + SUFFIX;
        }

        /// <summary>
        /// Throws unless format equals one of the three MIME constants, compared case-sensitively.
        /// </summary>
        private static void checkFormat(string format)
        {
            if (PLAIN_TEXT_FORMAT.Equals(format))
            {
                return;
            }
            if (HTML_TEXT_FORMAT.Equals(format))
            {
                return;
            }
            if (MULTIPART_FORMAT.Equals(format))
            {
                return;
            }
            throw new ArgumentException("unknown format: " + format);
        }
    }
}

/*
 * Reads and writes the mail format choice kept in a property as a string of the form
 * EmailFormat[...]. parse takes a Property's internal value and fills a new instance with one of
 * three strategies: "0" for MAILING_FORMAT_STRATEGY, "1|format" for FIXED_STRATEGY, or
 * "2|attributeId|html|plain|multipart|defaultFormat" for ATTRIBUTE_STRATEGY; anything else throws
 * ArgumentException. The static Format* methods build those same strings, so their output parses
 * back. The getters then expose the parsed values, and fields a strategy does not use keep their
 * default values.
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

        // the possible options for the mail format
        /// <summary>The format is sent as requested by the recipient.</summary>
        [ComVisible(true)] public const int MAILING_FORMAT_STRATEGY = 0;
        /// <summary>All emails are sent using a fixed format.</summary>
        [ComVisible(true)] public const int FIXED_STRATEGY = 1;
        /// <summary>All emails are sent using a format ocurrs as a result of an attribute and a specific patttern.</summary>
        [ComVisible(true)] public const int ATTRIBUTE_STRATEGY = 2;

        /// <summary>Constant used with getDefaultFormat(), formatFixedChoice() and formatAttributeChoice().</summary>
        [ComVisible(true)] public const string PLAIN_TEXT_FORMAT = "text/plain";
        /// <summary>Constant used with getDefaultFormat(), formatFixedChoice() and formatAttributeChoice().</summary>
        [ComVisible(true)] public const string HTML_TEXT_FORMAT = "text/html";
        /// <summary>Constant used with getDefaultFormat(), formatFixedChoice() and formatAttributeChoice().</summary>
        [ComVisible(true)] public const string MULTIPART_FORMAT = "multipart";

        // values parsed from format
        protected int choiceStategy;
        /// <summary>
        /// Set only by the attribute branch of parse; the other strategies leave it at 0.
        /// </summary>
        protected int attributeId;
        /// <summary>
        /// The three pattern fields are filled only for ATTRIBUTE_STRATEGY and stay null otherwise;
        /// the slot for the default format comes back as an empty string, because
        /// FormatAttributeChoice writes that pattern as nothing between two separators.
        /// </summary>
        protected String plainTextPattern;
        protected String htmlTextPattern;
        protected String multipartPattern;
        /// <summary>
        /// Set for FIXED_STRATEGY and ATTRIBUTE_STRATEGY; left null for MAILING_FORMAT_STRATEGY, so
        /// GetDefaultFormat then returns null.
        /// </summary>
        protected String format;

        /// <summary>Instances cannot be generated from outside the api.</summary>
        protected FormatChoicePropertyFormatter()
        {
            // constructor
        }

        // -- interface ------------------------------------------------------------------------

        [ComVisible(true)]
        public static FormatChoicePropertyFormatter parse(Property property)
        {
            string value= property.GetInternalValue();

            FormatChoicePropertyFormatter formatter= new FormatChoicePropertyFormatter();

            // An unset or empty property is read as MAILING_FORMAT_STRATEGY rather than rejected.
            if (value == null || value.Length == 0) {
                 // default, if there is no value set
                formatter.choiceStategy= MAILING_FORMAT_STRATEGY;
                return formatter;
            }
            
            if (value.StartsWith(PREFIX) && value.EndsWith(SUFFIX)) {
                // Strips the 12-character prefix and the 1-character suffix: "EmailFormat[0]" has
                // length 14, so Substring(12, 14 - 12 - 1) yields "0".
                string subValue= value.Substring(PREFIX.Length, value.Length - PREFIX.Length - SUFFIX.Length);
                
                if ("0".Equals(subValue)) {
                    formatter.choiceStategy= MAILING_FORMAT_STRATEGY;

                    return formatter;
                } 
                
                // Fixed choices are compared as whole strings, so a variant such as "1|Text/Plain"
                // misses all three, splits into only 2 parts below and ends in the
                // ArgumentException.
                if (("1"+"|"+PLAIN_TEXT_FORMAT).Equals(subValue)) {
                    formatter.choiceStategy= FIXED_STRATEGY;
                    formatter.format= PLAIN_TEXT_FORMAT;
                    
                    return formatter;
                } 
                
                if (("1"+"|"+HTML_TEXT_FORMAT).Equals(subValue)) {
                    formatter.choiceStategy= FIXED_STRATEGY;
                    formatter.format= HTML_TEXT_FORMAT;

                    return formatter;
                } 

                if (("1"+"|"+MULTIPART_FORMAT).Equals(subValue)) {
                    formatter.choiceStategy= FIXED_STRATEGY;
                    formatter.format= MULTIPART_FORMAT;

                    return formatter;
                } 
                
                // Patterns cannot contain '|', so a well-formed attribute value splits into
                // exactly six parts; for example "2|8||p|m|text/html" gives "2", "8", "", "p",
                // "m", "text/html": id 8, an empty html pattern, plain "p", multipart "m", default
                // text/html.
                String[] subParts= subValue.Split('|');
                
                if (subParts.Length == 6 && "2".Equals(subParts[0])) {
                    try {
                        formatter.choiceStategy= ATTRIBUTE_STRATEGY;
                        // int.Parse throws on a non-numeric or out-of-range id; the catch below
                        // swallows that so the method still ends in the ArgumentException at the
                        // bottom.
                        formatter.attributeId= int.Parse(subParts[1]);
                        formatter.htmlTextPattern= subParts[2];
                        formatter.plainTextPattern= subParts[3];
                        formatter.multipartPattern= subParts[4];
                        String format = subParts[5];

                        // A sixth part that is none of the three formats returns nothing here and
                        // also falls through to the ArgumentException.
                        if (PLAIN_TEXT_FORMAT.Equals(format)) {
                            formatter.format= PLAIN_TEXT_FORMAT;

                            return formatter;
                        } 

                        if (HTML_TEXT_FORMAT.Equals(format)) {
                            formatter.format= HTML_TEXT_FORMAT;

                            return formatter;
                        } 

                        if (MULTIPART_FORMAT.Equals(format)) {
                            formatter.format= MULTIPART_FORMAT;

                            return formatter;
                        } 
                    } catch (Exception) {
                        // will be handled after if value is invalid
                    }
                }
            }
            
            // Reached by every value no branch accepted: missing prefix or suffix, wrong part
            // count, bad id or unknown format; the message carries the whole raw value.
            throw new ArgumentException("illegal mail choise format: " + value);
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
        
        [ComVisible(true)]
        public String GetPattern(String format)
        {
            // Returns null for every format unless parse took the attribute branch; any string
            // other than the three format constants throws, null included, because each Equals
            // test is false for it.
            if (PLAIN_TEXT_FORMAT.Equals(format)) {
                return plainTextPattern;
            } 
            
            if (HTML_TEXT_FORMAT.Equals(format)) {
                return htmlTextPattern;
            } 
            
            if (MULTIPART_FORMAT.Equals(format)) {
                return multipartPattern;
            } 

            throw new ArgumentException("unknown format: " + format);
        }

        [ComVisible(true)]
        public String GetDefaultFormat()
        {
            return format;
        }
        
        // factory methods that can be used to create the property value
        
        [ComVisible(true)]
        public static String FormatMailingChoice()
        {
            // Produces "EmailFormat[0]", which parse maps to MAILING_FORMAT_STRATEGY, the same
            // result an empty property gives.
            return PREFIX+"0"+SUFFIX;
        }
        
        [ComVisible(true)]
        public static String FormatFixedChoice(String format)
        {
            // Rejects anything but the three format constants, so the built
            // "EmailFormat[1|format]" always hits one of parse's exact matches.
            checkFormat(format);
            
            return PREFIX+"1"+"|"+format+SUFFIX;
        }

        [ComVisible(true)]
        public static String FormatAttributeChoice(int attributeId, String defaultFormat, String plainTextPattern, String htmlTextPattern, String multipartPattern)
        {
            // The pattern for the default format is discarded, and only the other two must be
            // non-empty; with defaultFormat text/plain, html "h" and multipart "m", the call
            // passes even when plainTextPattern is null or empty.
            if (PLAIN_TEXT_FORMAT.Equals(defaultFormat)) {
                plainTextPattern= null;
                
                if (htmlTextPattern == null || htmlTextPattern.Length == 0) {
                    throw new ArgumentException("htmlTextPattern - illegal value: " + htmlTextPattern);
                } 
                
                if (multipartPattern == null || multipartPattern.Length == 0) {
                    throw new ArgumentException("multipartPattern - illegal value: " + multipartPattern);
                } 
            } else if (HTML_TEXT_FORMAT.Equals(defaultFormat)) {
                htmlTextPattern= null;
                
                if (plainTextPattern == null || plainTextPattern.Length == 0) {
                    throw new ArgumentException("plainTextPattern - illegal value: " + plainTextPattern);
                }
                
                if (multipartPattern == null || multipartPattern.Length == 0) {
                    throw new ArgumentException("multipartPattern - illegal value: " + multipartPattern);
                }
            } else if (MULTIPART_FORMAT.Equals(defaultFormat)) {
                multipartPattern= null;
                
                if (plainTextPattern == null || plainTextPattern.Length == 0) {
                    throw new ArgumentException("plainTextPattern - illegal value: " + plainTextPattern);
                }
                
                if (htmlTextPattern == null || htmlTextPattern.Length == 0) {
                    throw new ArgumentException("htmlTextPattern - illegal value: " + htmlTextPattern);
                }
            } else {
                throw new ArgumentException("unknown defaultFormat: " + defaultFormat);
            }
            
            // '|' is the field separator, so a pattern containing it would make parse's split
            // yield more than six parts and reject the value.
            if ((htmlTextPattern != null && htmlTextPattern.Contains("|")) || (plainTextPattern != null && plainTextPattern.Contains("|")) || (multipartPattern != null && multipartPattern.Contains("|"))) {
                throw new ArgumentException("pattern - illegal character '|'");
            }
            
            // Field order html, plain, multipart matches subParts[2], [3] and [4] in parse; a null
            // pattern concatenates as nothing, so (8, text/html, "p", null, "m") gives
            // "EmailFormat[2|8||p|m|text/html]".
            return PREFIX+"2"+"|"+attributeId+"|"+htmlTextPattern+"|"+plainTextPattern+"|"+multipartPattern+"|"+defaultFormat+SUFFIX;
        }
        
        // -- private --------------------------------------------------------------------------

        private static void checkFormat(String format)
        {
            // Same three-way test as GetPattern, but it only returns when the format is known and
            // throws otherwise.
            if (PLAIN_TEXT_FORMAT.Equals(format)) {
                return;
            } 
            
            if (HTML_TEXT_FORMAT.Equals(format)) {
                return;
            } 
            
            if (MULTIPART_FORMAT.Equals(format)) {
                return;
            }
            
            throw new ArgumentException("unknown format: " + format);
        }
    }
}

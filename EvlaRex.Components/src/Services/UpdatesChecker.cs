/*
 * Decides whether moving from a current version to a target version is blocked, warned about or
 * fine, using the rules in Updates. Check asks BestCheckFor first for error rules and then for
 * warning rules, so any matching error hides every warning. With neither, it returns an Ok result
 * with empty text. A matching rule becomes an IUpdateCheck whose GetText picks the text for a
 * culture's language and tidies its spacing.
 */
using EvlaRex.Components.Models;
using EvlaRex.Components.Models.Updates;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EvlaRex.Components.Services
{
    public class UpdatesChecker : IUpdatesChecker
    {
        /// <summary>
        /// Must be set before Check is called. Each Update's Target and each Check's Origin are
        /// parsed with new Version, so malformed strings throw.
        /// </summary>
        public Update[] Updates { get; set; }

        public IUpdateCheck Check(Version target, Version current)
        {
            Check bestError = BestCheckFor(target, current, u => u.Errors);
            if (bestError != null)
            {
                // InfoTexts is keyed by Lang, so two texts with the same Lang in one check make
                // ToDictionary throw.
                return new UpdateCheckImp
                {
                    Result = UpdateCheckResult.Error,
                    InfoTexts = bestError.Texts.ToDictionary(tv => tv.Lang, tv => tv.Text)
                };
            }

            Check bestWarning = BestCheckFor(target, current, u => u.Warnings);
            if (bestWarning != null)
            {
                return new UpdateCheckImp
                {
                    Result = UpdateCheckResult.Warning,
                    InfoTexts = bestWarning.Texts.ToDictionary(tv => tv.Lang, tv => tv.Text)
                };
            }

            return new OkCheck();
        }

        private bool AnyVersion(Version target)
        {
            return Updates.Select(u => new Version(u.Target)).Any(t => t == target);
        }

        /// <summary>
        /// Example: target 3.0, current 2.5, with checks "great 2.0" and "less 3.0". Both hold (2.5
        /// &gt; 2.0 and 2.5 &lt; 3.0), and great ranks before less, so the great check is returned.
        /// A null Errors or Warnings list counts as empty, and with no match the result is null.
        /// </summary>
        private Check BestCheckFor(Version target, Version current, Func<Update, IEnumerable<Check>> selector)
        {
            // An update applies when its Target equals the target, or when it is marked
            // IncludeNextVersions and its Target is lower. For example, a rule for 2.0 with
            // IncludeNextVersions also applies to target 3.0.
            Func<Update, bool> isApplicable = delegate (Update u)
            {
                Version t = new Version(u.Target);
                return t == target || (u.IncludeNextVersions && t < target);
            };

            // Matching checks are grouped by condition; the group whose operation comes first in
            // the enum wins (eq, then great, then less), and within it the highest Origin (compared as a version).
            return Updates.Where(isApplicable)
                          .SelectMany(u => selector(u) ?? new Check[0])
                          .Where(c => Compute(ParseOp(c.Condition), new Version(c.Origin), current))
                          .GroupBy(c => c.Condition, (k, g) => new
                          {
                              Op = ParseOp(k),
                              Best = g.OrderByDescending(v => new Version(v.Origin)).FirstOrDefault(),
                          })
                          .OrderBy(g => g.Op)
                          .FirstOrDefault()?.Best;
        }

        private bool Compute(VersionOperation op, Version opArg, Version current)
        {
            switch (op)
            {
                // Equal needs an exact match, including unspecified fields: 2.0 and 2.0.0 are not
                // equal.
                case VersionOperation.Equal: return opArg == current;
                case VersionOperation.Great: return current > opArg;
                case VersionOperation.Less: return current < opArg;
                default: return true;
            }
        }

        private VersionOperation ParseOp(string op)
        {
            if (op == "eq") return VersionOperation.Equal;
            if (op == "less") return VersionOperation.Less;
            if (op == "great") return VersionOperation.Great;

            // Any other condition string, including a different case such as "EQ", throws out of
            // Check.
            throw new InvalidOperationException();
        }

        private class OkCheck : IUpdateCheck
        {
            public UpdateCheckResult Result => UpdateCheckResult.Ok;

            public string GetText(CultureInfo culture)
            {
                return "";//Ok doesn't have text
            }
        }

        private class UpdateCheckImp : IUpdateCheck
        {
            public Dictionary<string, string> InfoTexts;

            public UpdateCheckResult Result { get; set; }

            public string GetText(CultureInfo culture)
            {
                // Texts are looked up by lower-case two-letter code. Languages without an entry
                // fall back to "es", and a missing "es" entry makes the indexer throw.
                string lang = culture.TwoLetterISOLanguageName.ToLower();

                string rawInfo = InfoTexts.ContainsKey(lang)
                    ? InfoTexts[lang]
                    : InfoTexts["es"];

                char[] invalidChars = new char[] { ' ', '\n' };
                // Trims spaces and newlines at both ends, then drops each space that follows a
                // space or a newline. For example, "  Hola   mundo\n  x " becomes "Hola mundo\nx".
                // Newlines themselves and other whitespace are kept.
                return rawInfo.Trim(' ', '\n').Aggregate(new StringBuilder(), delegate (StringBuilder builder, char c)
                {
                    if (c != ' ')
                    {
                        builder.Append(c);
                    }
                    else if (builder.Length > 0 && !invalidChars.Contains(builder[builder.Length - 1]))
                    {
                        builder.Append(c);
                    }

                    return builder;
                }).ToString();
            }
        }

        private enum VersionOperation
        {
            Equal,
            Great,
            Less
        }
    }
}

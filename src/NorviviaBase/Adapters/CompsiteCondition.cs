/*
 * Combines child Condition objects under one relation (And by default, Or, or Not) and evaluates
 * them either as SQL text or in memory against an object. Children come from AddSubCondition, or
 * from AddSubConditions, which wraps its arguments in a nested composite. GetSQLString and IsMeet
 * walk the same list in insertion order. An empty list yields a fixed result chosen by
 * isFullWhenEmpty, which SetEmpty changes.
 */
#region

using System;
using System.Collections.Generic;
using MrraJ0V3w4e;

#endregion

namespace DBSearch
{
    //复合条件
    [Serializable]
    public class CompsiteCondition : Condition
    {
        /// <summary>
        /// Children in insertion order; under Not only index 0 is ever read, and AddSubCondition
        /// refuses any second entry.
        /// </summary>
        private readonly List<Condition> subConditions = new List<Condition>();
        private RelateEnum relateLogic = RelateEnum.And;
        /// <summary>
        /// Result when there are no children: returned directly by IsMeet, and in GetSQLString it
        /// picks one of two fixed fragments.
        /// </summary>
        private bool isFullWhenEmpty = true;

        public CompsiteCondition()
        {
        }

        public CompsiteCondition(RelateEnum rLogic)
        {
            relateLogic = rLogic;
        }

        public void SetEmpty(bool bIsFull)
        {
            isFullWhenEmpty = bIsFull;
        }

        public void AddSubCondition(Condition c)
        {
            if (c == null)
                return;

            // A Not composite keeps only its first child; later additions are silently dropped.
            if (relateLogic == RelateEnum.Not)
            {
                if (subConditions.Count > 0)
                    return;
            }

            subConditions.Add(c);
        }

        public void AddSubConditions(RelateEnum rLogic, params Condition[] arrArgs)
        {
            // A null array throws here; an empty one adds nothing.
            if (arrArgs.Length == 0)
                return;

            // If every argument is null, this empty composite is still added and then evaluates to
            // its own isFullWhenEmpty result, which defaults to true.
            var composite = new CompsiteCondition(rLogic);

            foreach (var i in arrArgs) composite.AddSubCondition(i);

            AddSubCondition(composite);
        }

        public override string GetSQLString(DBAdapte.DBAdapter db)
        {
            if (subConditions.Count == 0)
                return isFullWhenEmpty ? NativeLoader.DecodeBase64Unicode("MQA9ADEA") : NativeLoader.DecodeBase64Unicode("MQA9ADAA");

            if (relateLogic == RelateEnum.Not)
                return NativeLoader.DecodeBase64Unicode("TgBPAFQAIAAoAA==") + subConditions[0].GetSQLString(db) +
                       NativeLoader.DecodeBase64Unicode("KQA=");

            var relateString = relateLogic == RelateEnum.Or
                                   ? NativeLoader.DecodeBase64Unicode("IABPAFIAIAA=")
                                   : NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA==");
            // Each child's SQL is wrapped in the same pair of fragments, and the wrapped pieces
            // are joined with relateString, so children A, B, C give wrap(A) rel wrap(B) rel
            // wrap(C).
            var sql = NativeLoader.DecodeBase64Unicode("KAA=") + subConditions[0].GetSQLString(db) +
                      NativeLoader.DecodeBase64Unicode("KQA=");
            for (var i = 1; i < subConditions.Count; i++)
                sql += relateString + NativeLoader.DecodeBase64Unicode("KAA=") + subConditions[i].GetSQLString(db) +
                       NativeLoader.DecodeBase64Unicode("KQA=");
            return sql;
        }

        public override bool IsMeet(object o)
        {
            if (subConditions.Count == 0)
                return isFullWhenEmpty;

            if (relateLogic == RelateEnum.Not)
                return !subConditions[0].IsMeet(o);
            // Or stops at the first child that is met; the And path below, also taken for any
            // other enum value, stops at the first child that is not met.
            if (relateLogic == RelateEnum.Or)
            {
                foreach (var i in subConditions)
                    if (i.IsMeet(o))
                        return true;
                return false;
            }
            foreach (var i in subConditions)
                if (!i.IsMeet(o))
                    return false;
            return true;
        }
    }
}

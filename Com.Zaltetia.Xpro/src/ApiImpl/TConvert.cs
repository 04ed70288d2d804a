/*
 * Static helpers that convert between plain .NET values and the T-prefixed wrapper types, singly
 * and as arrays. Null handling differs per method: some map null to null, others dereference
 * without a check, so callers must know which one they use.
 */
using System;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
     // convenient wrapper for generated body-classes
     
    internal class TConvert 
    {
        /// <summary>
        /// No null check, so a null TDatetime throws NullReferenceException.
        /// </summary>
        public static DateTime convert(TDatetime d) 
        {
            return d.value;
        }
        
        public static String convert(TString s) 
        {
            if(s != null)
                return s.value;
            else
                return null;
        }
        
        public static TString convert(String s)
        {
            if(s != null)
                return new TString(s);
            else
                return null;
        }
        
        /// <summary>
        /// A null array gives null, but a null element inside it throws NullReferenceException.
        /// </summary>
        public static String[] convertArray(TString[] ts) 
        {
            if(ts == null)
                return null;
            
            String[] b= new String[ts.Length];
            for (int i = 0; i < ts.Length; i++) 
            {
                b[i] = ts[i].value;
            }
            return b;
        }
        
        /// <summary>
        /// Neither this method nor convertToInt accepts a null array; both throw
        /// NullReferenceException on one.
        /// </summary>
        public static TBoolean[] convertArray(bool[] b) 
        {
            TBoolean[] ts= new TBoolean[b.Length];
            for (int i = 0; i < b.Length; i++) 
            {
                ts[i] = new TBoolean();
                ts[i].value= b[i];
            }
            return ts;
        }
        
        public static int[] convertToInt(TInteger[] ti) 
        {
            int[] ia = new int[ti.Length];
            for (int i = 0; i < ti.Length; i++) 
            {
                ia[i] = ti[i].value;
            }
            return ia;
        }
        
        public static TInteger[] convert(int[] ia) 
        {
            if (ia == null) 
            {
                return null;
            }
            TInteger[] ti = new TInteger[ia.Length];
            for (int i = 0; i < ti.Length; i++) 
            {
                ti[i] = new TInteger();
                ti[i].value= ia[i];
            }
            return ti;
        }
        
        /// <summary>
        /// Null elements stay null: {"a", null} becomes {TString("a"), null}. This differs from
        /// convertArray(TString[]), which fails on a null element.
        /// </summary>
        public static TString[] convert(String[] ts) 
        {
            if (ts == null) 
            {
                return null;
            }
            TString[] tts = new TString[ts.Length];
            for (int i = 0; i < ts.Length; i++) 
            {
                tts[i]= convert(ts[i]);
            }
            return tts;
        }

    }
}

using System;
using System.Collections.Generic;
using System.Text;

namespace Utils
{
    /// <summary>
    /// This class is used to store and evaluate many mathematic functions. Currently supports sine, exponential and monomial functions (x^2)
    /// </summary>
    public class Function
    {
        /// <summary>
        /// One additive part of a Function, evaluated at x.
        /// </summary>
        public abstract class Term
        {
            public abstract double Evaluate(double _x);
        }

        public class Monomial : Term
        {
            public Monomial(int _degree, double _coefficient = 1)
            {
                Degree = _degree;
                Coefficient = _coefficient;
            }

            public int Degree { get; set; }
            public double Coefficient { get; set; }

            public override double Evaluate(double _x)
            {
                // A negative degree at x = 0 gives infinity; degree 2 with coefficient 3 at x = 2
                // gives 12.
                return Coefficient * System.Math.Pow(_x, Degree);
            }

            public override string ToString()
            {
                return string.Format("{0}x^{1}", Coefficient, Degree);
            }
        }

        public class Sine : Term
        {
            public Sine(double _amplitude, double _period, double _xOffset = 0)
            {
                Amplitude = _amplitude;
                Period = _period;
                XOffset = _xOffset;
            }

            public double Amplitude { get; set; }
            public double Period { get; set; }
            public double XOffset { get; set; }

            public override double Evaluate(double _x)
            {
                // XOffset is in periods, not x units, so 0.25 shifts by a quarter cycle.
                return Amplitude * System.Math.Sin((_x / Period + XOffset) * 2 * System.Math.PI);
            }

            public override string ToString()
            {
                // The text mirrors Evaluate, with the period dividing x before the offset is
                // added.
                return string.Format("{0} * sin((x / {1} + {2}) * 2PI)", Amplitude, Period, XOffset);
            }
        }

        public class Exponential : Term
        {
            public Exponential(double _base, double _coefficient = 1, double _xScale = 1, double _xOffset = 0)
            {
                Base = _base;
                Coefficient = _coefficient;
                XScale = _xScale;
                XOffset = _xOffset;
            }

            public double Base { get; set; }
            public double Coefficient { get; set; }
            public double XScale { get; set; }
            public double XOffset { get; set; }

            public override double Evaluate(double _x)
            {
                // Base 2, coefficient 3, scale 1, offset 0 at x = 3 gives 3 * 8 = 24.
                return Coefficient * System.Math.Pow(Base, ((_x * XScale) + XOffset));
            }

            public override string ToString()
            {
                // The coefficient is printed first, even though Base is the first format argument.
                return string.Format("{1} * {0}^(x * {2} + {3})", Base, Coefficient, XScale, XOffset);
            }
        }
        
        // attributes
        //*******************************************************************

        // Stores all of the terms of this function e.x. "x^2 - x + 4" has 3 terms
        // Terms can be added using the Function.Terms property
        private List<Term> mListTerms = new List<Term>();

        // methods..
        //*******************************************************************

        // Getters / Setters
        //*******************************************************************

        /// <summary>
        /// Stores a list of all of the terms of this function. AKA all of the partitioned parts of the over all function.
        /// 
        /// Ex. "x^2" , "sin(x)"
        /// </summary>
        public List<Term> Terms
        {
            get { return mListTerms; }
        }

        // Evaluation
        //*******************************************************************

        /// <summary>
        /// Evaluates this function at the passed in x value. We add up the evaluation of each Term in this function.
        /// </summary>
        /// <returns>The y value of this function at coordinate x</returns>
        public double Evaluate(double _x)
        {
            // A function with no terms evaluates to 0.
            double total = 0;

            foreach(Term term in Terms) {
                total += term.Evaluate(_x);
            }

            return total;
        }

        /// <summary>
        /// Overload! Same as the above method.
        /// </summary>
        public float Evaluate(float _x) { return (float)Evaluate((double)_x); }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Terms are joined with " + ", so the text is for display only.
            foreach(Term term in Terms) {
                if(sb.Length > 0) {
                    sb.Append(" + ");
                }
                sb.Append(term.ToString());
            }

            return sb.ToString();
        }
    }
}

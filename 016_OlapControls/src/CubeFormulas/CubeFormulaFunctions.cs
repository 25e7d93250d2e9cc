/*
 * Provides the cube lookup functions that spreadsheet formulas can call by name, such as
 * CUBEVALUE, CUBEMEMBER and CUBESET. Each function class only fixes its formula name in the base
 * constructor. When SpreadsheetGear evaluates a cell, the class passes the argument list and
 * result slot unchanged to the method of the same name on a shared AsFormulaEngine. All lookup
 * logic therefore lives in that engine. Each function object must have its engine assigned through
 * the write-only AsFormulaEngine property before any formula using it is calculated.
 */
using System;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient;


namespace CubeFormulas
{
    public class AsCustomFunction : SpreadsheetGear.CustomFunctions.Function
    {

        /// <summary>
        /// Set only through the write-only property below. The subclasses dereference it in
        /// Evaluate without a null check, so an unassigned engine throws NullReferenceException on
        /// the first calculation.
        /// </summary>
        protected AsFormulaEngine m_AsFormulaEngine;
        public AsFormulaEngine AsFormulaEngine { set { this.m_AsFormulaEngine = value; } }

        /// <summary>
        /// Leaves the result untouched; every concrete function overrides this.
        /// </summary>
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        { }

        /// <summary>
        /// NotVolatile means SpreadsheetGear recalculates these cells only when their inputs
        /// change. ValueType.Any lets arguments arrive as any value type.
        /// </summary>
        public AsCustomFunction(
            string name)
            : base(name, SpreadsheetGear.CustomFunctions.Volatility.NotVolatile,
            SpreadsheetGear.CustomFunctions.ValueType.Any)
        { }
    }

    public class CubeMemberProperty : AsCustomFunction
    {
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            m_AsFormulaEngine.CubeMemberProperty(arguments, result);
        }


        public CubeMemberProperty()
            : base("CUBEMEMBERPROPERTY") { }
    }

    public class CubeValue : AsCustomFunction
    {
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            m_AsFormulaEngine.CubeValue(arguments, result);
        }

        public CubeValue()
            : base("CUBEVALUE") { }
    }

    public class CubeSetCount : AsCustomFunction
    {
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            m_AsFormulaEngine.CubeSetCount(arguments, result);
        }

        public CubeSetCount()
            : base("CUBESETCOUNT") { }
    }

    public class CubeSet : AsCustomFunction
    {
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            m_AsFormulaEngine.CubeSet(arguments, result);
        }

        public CubeSet()
            : base("CUBESET") { }
    }

    public class CubeRankedMember : AsCustomFunction
    {
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            m_AsFormulaEngine.CubeRankedMember(arguments, result);
        }

        public CubeRankedMember()
            : base("CUBERANKEDMEMBER") { }
    }

    public class CubeMember : AsCustomFunction
    {
        public override void Evaluate(SpreadsheetGear.CustomFunctions.IArguments arguments, SpreadsheetGear.CustomFunctions.IValue result)
        {
            m_AsFormulaEngine.CubeMember(arguments, result);
        }


        public CubeMember()
            : base("CUBEMEMBER") { }
    }
}

using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Builds the read/write parameters of the function blocks, named after their XML element.
    /// </summary>
    internal static class FbParameterFactory
    {
        /// <summary>
        /// A word parameter from 0 to 32767, 0 by default (counts, indexes, timeouts).
        /// </summary>
        public static FbParameterElementRangeType<int> Word(string id)
        {
            return Range(id, FbCompiledType.Word, 0, (int)short.MaxValue, 0);
        }

        /// <summary>
        /// A double word parameter from 0 to Int32.MaxValue, 0 by default (velocities, accelerations).
        /// </summary>
        public static FbParameterElementRangeType<int> PositiveDoubleWord(string id)
        {
            return Range(id, FbCompiledType.DoubleWord, 0, int.MaxValue, 0);
        }

        /// <summary>
        /// A signed double word parameter with no bounds, 0 by default (positions, distances).
        /// </summary>
        public static FbParameterElementSimpleType<int> DoubleWord(string id)
        {
            return Simple(id, FbCompiledType.DoubleWord, 0);
        }

        public static FbParameterElementRangeType<T> Range<T>(string id, FbCompiledType compiledType, T minValue, T maxValue, T defaultValue)
        {
            var parameter = Describe(new FbParameterElementRangeType<T>(), id, compiledType, defaultValue);
            parameter.MinValue = minValue;
            parameter.MaxValue = maxValue;
            return parameter;
        }

        public static FbParameterElementSimpleType<T> Simple<T>(string id, FbCompiledType compiledType, T defaultValue)
        {
            return Describe(new FbParameterElementSimpleType<T>(), id, compiledType, defaultValue);
        }

        /// <summary>
        /// An enum parameter whose default is the first member of T.
        /// </summary>
        public static FbParameterElementEnumType<T> Enum<T>(string id)
        {
            return Describe(new FbParameterElementEnumType<T>(), id, FbCompiledType.Word, default(T));
        }

        private static TParameter Describe<TParameter, T>(TParameter parameter, string id, FbCompiledType compiledType, T defaultValue)
            where TParameter : FbParameterElementBase<T>
        {
            parameter.Id = id;
            parameter.VisibleName = id;
            parameter.CompiledType = compiledType;
            parameter.OfflineAccessRight = FbAccessRight.ReadWrite;
            parameter.OnlineAccessRight = FbAccessRight.ReadWrite;
            parameter.DefaultValue = defaultValue;
            parameter.Value = defaultValue;
            return parameter;
        }
    }
}

namespace LorlaRel.NDK
{
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// Linq enumerator factory class.
    /// </summary>
    public class DRAROVEL_LayerVectorEnumeratorFactoryLinq
        : IEnumerable
    {
        /// <summary>
        /// Constructor assigns an actual enumerator to the factory.
        /// </summary>
        /// <param name="_en">enumerator</param>
        public DRAROVEL_LayerVectorEnumeratorFactoryLinq(
            DRAROVEL_LayerVectorEnumerator _en
        )
        {
            enumerator = _en;
        }

        /// <summary>Implementation of GetEnumerator.</summary>
        /// <returns>
        /// Enumerator of type IEnumerator.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            // Every call returns the same enumerator instance rather than a fresh one, so a second
            // enumeration continues from wherever the first left off.
            return enumerator;
        }

        private DRAROVEL_LayerVectorEnumerator enumerator;
    }
}

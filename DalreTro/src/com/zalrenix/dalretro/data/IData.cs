/*
 * Adds a reset method to the ICasino contract for data that can be reset.
 */
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
    public interface IData : ICasino {

        void reset ();
    }
}

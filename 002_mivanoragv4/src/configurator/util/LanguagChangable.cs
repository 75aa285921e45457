/*
 * Declares one parameterless void method, changeLanguageTextAtPost, for implementing types to
 * supply.
 */
using mivanor.agv4.configurator.daliforms;

namespace mivanor.agv4.configurator.util
{
    public interface LanguagChangable
    {

        void changeLanguageTextAtPost();

    }
}

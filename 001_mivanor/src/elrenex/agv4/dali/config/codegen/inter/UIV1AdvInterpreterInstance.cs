/*
 * Plain data holder with public fields: an int Type, a bool flag, the owning MivanorGateway, and
 * four strings that start empty instead of null.
 */
using System;
using mivanor.agv4.dali;

namespace elrenex.agv4.dali.config.codegen.inter
{
    public class UIV1AdvInterpreterInstance
    {
        public int Type;
        public bool ScaneCache;
        public mivanor.agv4.dali.MivanorGateway OwnerServer;
        public string SourceData = "";
        public string Target = "";
        public string Repeat = "";
        public string Variable = "";
        public string Color = "";
    }
}

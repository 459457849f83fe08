using System.Collections;
using System.Collections.Generic;

using Caldalix;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Builds the program/module lists the ProgramsModulesDocklet shows: each Program from the
    /// program list, with the modules of the module list that belong to it in its Modules.
    /// </summary>
    public class ProgramsModulesManager
    {
        /// <summary>
        /// Every program, each holding its modules (a program without modules is kept).
        /// </summary>
        public static IList GetAllProgramsModules()
        {
            return GetProgramsModules(null);
        }

        /// <summary>
        /// Only the modules that have tabs, under their programs; a program left without modules
        /// is dropped.
        /// </summary>
        public static IList GetAllProgramsModulesHavingTabs()
        {
            Dictionary<int, bool> modulesWithTabs = new Dictionary<int, bool>();
            foreach (Tab tab in new DataFactory().GetItems(AdminTemplates.GetTabTemplate(), false))
            {
                if (!tab.Module_id.IsNull)
                {
                    modulesWithTabs[tab.Module_id.Value] = true;
                }
            }

            IList programs = GetProgramsModules(modulesWithTabs);
            IList result = new ArrayList();
            foreach (Program program in programs)
            {
                if (program.Modules.Count > 0)
                {
                    result.Add(program);
                }
            }
            return result;
        }

        /// <summary>
        /// Puts each module under the program with its Program_id; with a filter, only the modules
        /// it holds are kept.
        /// </summary>
        private static IList GetProgramsModules(Dictionary<int, bool> moduleFilter)
        {
            DataFactory dataFactory = new DataFactory();
            IExtBindingList programs = dataFactory.GetItems(AdminTemplates.GetProgramTemplate(), false);
            IExtBindingList modules = new DataFactory().GetItems(AdminTemplates.GetModuleTemplate(), false);

            Dictionary<int, Program> programsById = new Dictionary<int, Program>();
            foreach (Program program in programs)
            {
                if (!program.Program_id.IsNull)
                {
                    programsById[program.Program_id.Value] = program;
                }
            }
            foreach (Module module in modules)
            {
                if (module.Program_id.IsNull || !programsById.ContainsKey(module.Program_id.Value))
                    continue;
                if (moduleFilter != null && (module.Module_id.IsNull || !moduleFilter.ContainsKey(module.Module_id.Value)))
                    continue;
                Program program = programsById[module.Program_id.Value];
                module.Program = program;
                program.Modules.Add(module);
            }
            return programs;
        }
    }
}

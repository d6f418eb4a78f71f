/*
 * Fills the project's software configuration with two master sections, one IL/ladder and one
 * Grafcet chart, plus periodic, event and free sections, one user function, one user function
 * block and one block instance. It then checks selected values on a loaded descriptor. AddPrograms
 * builds every section and calls Chart for the Grafcet section. It calls Rung for each single-line
 * rung, which derives both comments from the rung name. AssertPrograms reads MastPous by position
 * and uses Single on lists that must hold exactly one item, so the order and count of added
 * sections matter.
 */
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using Xunit;

namespace PersistenceLayer.Tests.Samples
{
    internal static partial class SampleProject
    {
        private static void AddPrograms(ProjectDescriptor descriptor)
        {
            SoftwareConfiguration software = descriptor.SoftwareConfiguration;

            // Main is added before the chart, so it is MastPous[0] and the chart is MastPous[1];
            // the assertions depend on these positions.
            var main = new IlLadderPou { Name = "Main", SectionNumber = 2, Comment = "Main section" };
            var ladderRung = Rung("LD %I0.0", "Start");
            ladderRung.Label = "%L1";
            ladderRung.IsLadderSelected = true;
            // The only ladder element on the rung, with every expression field set. The assertion
            // reads it back with Single.
            ladderRung.LadderElements.Add(new LadderEntity
            {
                ElementName = "TIMER_BLOCK",
                ElementType = ProgramElementTypes.Timer,
                Descriptor = "%TM0",
                Comment = "Delay",
                Symbol = "DelayTimer",
                ComparisonExpression = "%MW0>5",
                OperationExpression = "%MW1:=%MW0+1",
                ForExpression = "%MW2:=0 TO 9",
                Row = 3,
                Column = 4
            });
            ladderRung.InstructionLines.Add(new InstructionLineEntity { InstructionLine = "ST %Q0.0", Comment = "Motor on" });
            main.RungEntities.Add(ladderRung);
            software.MastPous.Add(main);
            software.MastPous.Add(Chart());

            // PeriodicPous[0] is the section just added only if the list was empty before.
            software.PeriodicPous.Add(new PeriodicPou { Name = "Periodic", SectionNumber = 1, Number = 1, Comment = "Every 10 ms" });
            software.PeriodicPous[0].RungEntities.Add(Rung("LD %S6", "Tick"));
            // Exactly one event section is added, which lets the assertion use Single on it and
            // check LinkedEvent "I0.2" and Number 2.
            software.EventPous.Add(new EventPou { Name = "OnInput", SectionNumber = 1, Number = 2, LinkedEvent = "I0.2" });
            software.FreePous.Add(new FreePou { Name = "Free", SectionNumber = 1, Number = 3 });

            var scale = new UserFunctionPou { Name = "Scale", SectionNumber = 1, Description = "Scales a value" };
            scale.RungEntities.Add(Rung("LD TRUE", "Body"));
            // The three objects are a word, a double and a float, with Index 0 to 2 and compiled
            // addresses %MW100, %MD102 and %MF104.
            scale.UserFunctionObjects.Add(new UserFunctionWordObject { Index = 0, Symbol = "Raw", Comment = "Raw input", Type = UserFunctionObjectType.VarInput, DisplayedAddress = "%IN0", CompiledAddress = "%MW100" });
            scale.UserFunctionObjects.Add(new UserFunctionDoubleObject { Index = 1, Symbol = "Total", Type = UserFunctionObjectType.VarOutput, DisplayedAddress = "%OUT1", CompiledAddress = "%MD102" });
            scale.UserFunctionObjects.Add(new UserFunctionFloatObject { Index = 2, Symbol = "Gain", Type = UserFunctionObjectType.VarInput, DisplayedAddress = "%IN2", CompiledAddress = "%MF104" });
            software.UserFunctionPous.Add(scale);

            var motor = new UserFunctionBlockPou { Name = "Motor", SectionNumber = 1, Description = "Motor block" };
            motor.RungEntities.Add(Rung("LD Start", "Run"));
            motor.UserFunctionObjects.Add(new UserFunctionWordObject { Index = 0, Symbol = "Start", Type = UserFunctionObjectType.VarInput, DisplayedAddress = "%IN0", CompiledAddress = "%MW200" });
            motor.UserFunctionObjects.Add(new UserFunctionFloatObject { Index = 1, Symbol = "Speed", Type = UserFunctionObjectType.VarOutput, DisplayedAddress = "%OUT0", CompiledAddress = "%MF202" });
            // No UserFunctionObject is set on the input or the output. After load, the assertion
            // expects Outputs[0] to point to a UserFunctionFloatObject. The only float object is
            // at Index 1 with Symbol "Speed", which matches this output's Index and Name.
            motor.Inputs.Add(new UserDefineFunctionBlockInput { Index = 0, Name = "Start" });
            motor.Outputs.Add(new UserDefineFunctionBlockOutput { Index = 1, Name = "Speed" });
            // A timer template whose internal TimerTM has a preset of 500. The assertion casts
            // InternalFunctionBlock to TimerTM and expects that preset.
            var localTimer = new TemplateFunctionBlock
            {
                Index = 4,
                Symbol = "LocalTimer",
                RootAddress = "%TM",
                TemplateAddress = "%TM4",
                Type = ProgramElementTypes.Timer,
                InternalFunctionBlock = new TimerTM { Index = 4, Address = "%TM4", Preset = 500, Base = TimerTimeBaseEnum.TimeBase_100MS, IsRetentive = true },
                IndexedUserFunctionObject = new UserFunctionWordObject { Index = 3, Symbol = "TimerIndex", CompiledAddress = "%MW210" }
            };
            localTimer.Inputs.Add("IN");
            localTimer.Outputs.Add("Q");
            localTimer.ExtensionsWord.Add("%MW211");
            localTimer.ExtensionsDoubleWord.Add("%MD212");
            motor.TemplateFunctionBlocks.Add(localTimer);
            software.UserFunctionBlockPous.Add(motor);

            // The instance refers to the block section by its name, "Motor", through
            // UserDefineFunctionPouName.
            software.UserDefineFunctionBlocks.Add(new UserDefineFunctionBlock
            {
                Index = 1,
                Address = "%UDFB1",
                Symbol = "Motor1",
                Comment = "Conveyor motor",
                UserDefineFunctionPouName = "Motor"
            });
        }

        /// <summary>
        /// A chart with every element kind: step, transition, AND and OR forks and junctions.
        /// </summary>
        private static GrafcetPou Chart()
        {
            // The chart runs from start through transition go into an AND fork. The left and right
            // steps then meet in an AND junction, followed by an OR fork, transition back and an
            // OR junction that loops to start.
            var start = new GrafcetNodeStep(1, 1, 0) { IsInitialStep = true };
            var go = new GrafcetTransition(2, 1) { From = start, TransitionPou = new IlLadderPou { Name = "Go" } };
            go.TransitionPou.RungEntities.Add(Rung("LD %I0.1", "Go"));
            var split = new GrafcetAndFork { From = go };
            var left = new GrafcetNodeStep(3, 1, 1) { From = split };
            var right = new GrafcetNodeStep(3, 2, 2) { From = split };
            // The collection initializer adds left and right to the junction's existing From
            // collection.
            var join = new GrafcetAndJunction { From = { left, right } };
            var choice = new GrafcetOrFork { From = join };
            var back = new GrafcetTransition(4, 1) { From = choice };
            var merge = new GrafcetOrJunction { From = { back }, To = start };
            // The forward links are set here, after every element exists, because each element's
            // successor is created after it.
            start.To = go;
            go.To = split;
            split.To.Add(left);
            split.To.Add(right);
            left.To = join;
            right.To = join;
            join.To = choice;
            choice.To.Add(back);
            back.To = merge;
            // Elements are listed in build order, so merge is Elements[8] and start is
            // Elements[0].
            return new GrafcetPou { Name = "Sequence", SectionNumber = 3, Comment = "Grafcet section", Elements = { start, go, split, left, right, join, choice, back, merge } };
        }

        /// <summary>
        /// Builds a rung with one instruction line. For example, Rung("LD %S6", "Tick") gives
        /// MainComment "Tick rung" and a line comment "Tick line".
        /// </summary>
        private static RungEntity Rung(string instruction, string name)
        {
            var rung = new RungEntity { Name = name, MainComment = name + " rung" };
            rung.InstructionLines.Add(new InstructionLineEntity { InstructionLine = instruction, Comment = name + " line" });
            return rung;
        }

        internal static void AssertPrograms(ProjectDescriptor loaded)
        {
            SoftwareConfiguration software = loaded.SoftwareConfiguration;

            LadderEntity ladder = ((IlLadderPou)software.MastPous[0]).RungEntities[0].LadderElements.Single();
            // Comparing two tuples checks all five fields in one assertion.
            Assert.Equal(("TIMER_BLOCK", ProgramElementTypes.Timer, "%MW2:=0 TO 9", 3, 4), (ladder.ElementName, ladder.ElementType, ladder.ForExpression, ladder.Row, ladder.Column));

            GrafcetPou chart = Assert.IsType<GrafcetPou>(software.MastPous[1]);
            Assert.Equal("Grafcet section", chart.Comment);
            // Assert.Same checks that the OR junction's To is the very start step object, not an
            // equal copy, so the loop is closed after load.
            Assert.Same(chart.Elements[0], Assert.IsType<GrafcetOrJunction>(chart.Elements[8]).To);

            Assert.Equal(("I0.2", 2), (software.EventPous.Single().LinkedEvent, software.EventPous[0].Number));

            UserFunctionBlockPou motor = software.UserFunctionBlockPous.Single();
            Assert.IsType<UserFunctionFloatObject>(motor.Outputs[0].UserFunctionObject);
            Assert.Equal(500, ((TimerTM)motor.TemplateFunctionBlocks[0].InternalFunctionBlock).Preset);
        }
    }
}

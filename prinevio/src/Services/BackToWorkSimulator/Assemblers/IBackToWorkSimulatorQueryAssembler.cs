/*
 * Builds the query transfer object for the back-to-work simulator from BackToWorkSimulatorData.
 */
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Services.BackToWorkSimulator.Dto;

namespace prinevio.Sources.Services.BackToWorkSimulator.Assemblers
{
    public interface IBackToWorkSimulatorQueryAssembler
    {
        BackToWorkSimulatorQueryDto ToDto(BackToWorkSimulatorData simulatorData);
    }
}

/*
 * Maps the simulator's result transfer object into the BackToWorkSimulatorResult model.
 */
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Services.BackToWorkSimulator.Dto;

namespace prinevio.Sources.Services.BackToWorkSimulator.Assemblers
{
    public interface IBackToWorkSimulatorResultAssembler
    {
        BackToWorkSimulatorResult FromDto(BackToWorkSimulatorResultDto dto);
    }
}

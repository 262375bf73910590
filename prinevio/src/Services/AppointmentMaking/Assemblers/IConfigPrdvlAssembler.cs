/*
 * Maps the ConfigPrdvl transfer object into the ConfigPrdvl model, one object in and one out.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IConfigPrdvlAssembler
    {
        ConfigPrdvl To(ConfigPrdvlDto source);
    }
}

/*
 * Converts the prdvl configuration DTO into the model, copying its indemnity and placement access
 * flags per channel (agency, phone, visio), the referent-agent flag and IsSui; a null DTO gives
 * null.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IConfigPrdvlAssembler
	{
		ConfigPrdvl To(ConfigPrdvlDto source);
	}
	
	public class ConfigPrdvlAssembler : IConfigPrdvlAssembler
	{
		public ConfigPrdvl To(ConfigPrdvlDto source)
		{
			if (source == null)
			{
				return null;
			}
			// Arguments are positional, so their order must follow the ConfigPrdvl constructor's
			// parameter order.
			return new ConfigPrdvl(
				source.HasAccessIndemnity, 
				source.HasAccessIndemnityAgency, 
				source.HasAccessIndemnityTel, 
				source.HasAccessIndemnityVisio, 
				source.HasAccessPlacement, 
				source.HasAccessPlacementAgency, 
				source.HasAccessPlacementTel, 
				source.HasAccessPlacementVisio, 
				source.HasReferentAgent,
				source.IsSui);
		}
	}
}

/*
 * A declaration event with no data of its own: Validate does nothing, and Clone returns a new
 * instance without copying this one.
 */
using prinevio.Sources.Model.Form;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
	public class TrainingDeclarationEvent : FormModelBase
	{
		public TrainingDeclarationEvent()
		{
        }

        public override object Clone()
        {
            return new TrainingDeclarationEvent();
        }

		public override void Validate()
		{
			return;
		}
	}
}

/*
 * Holds a section title and its labels; a null label list becomes empty, so counting labels never
 * meets null.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.JobProfile.Data
{
    public class JobProfileSectionData
    {
        public string Title { get; }
        public List<string> Labels { get; }

        public JobProfileSectionData(string title, List<string> labels)
        {
            Title = title;
            Labels = labels ?? new List<string>();
        }
    }
}

/*
 * Maps rows of the SQLite "state" table to objects with an auto-incremented integer key and an
 * indexed name of up to 255 characters, and reports a fixed geographic type. Equality and hashing
 * both combine Id and Name.
 */
using System;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [SQLite.Net.Attributes.Table("state")]
    public class State
    {
        public const string TABLE_NAME = "state";

        public const string COL_ID = "id";

        public const string COL_NAME = "name";

        public State()
        {
        }

        /// <summary>
        /// Id stays 0 here, so two objects built from the same name compare equal until one gets an
        /// Id.
        /// </summary>
        public State(string name)
        {
            this.Name = name;
        }

        [SQLite.Net.Attributes.AutoIncrement]
        [SQLite.Net.Attributes.PrimaryKey]
        [SQLite.Net.Attributes.Column("id")]
        public int Id { get; set; }

        [SQLite.Net.Attributes.MaxLength(255)]
        [SQLite.Net.Attributes.Column("name")]
        [SQLite.Net.Attributes.Indexed]
        public string Name { get; set; }

        public Enums.GeographicTypeEnum Type
        {
            get
            {
                return Enums.GeographicTypeEnum.STATE;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is State)
            {
                State stateAux = obj as State;
                // The static String.Equals treats two null Names as equal.
                return (stateAux.Id == this.Id) && String.Equals(stateAux.Name, this.Name);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A null Name adds 0, so Id 3 with no name hashes to 3.
            return this.Id.GetHashCode() ^ (this.Name == null ? 0 : this.Name.GetHashCode());
        }

        public override string ToString()
        {
            return string.Format("[State: Id={0}, Name={1}]", this.Id, this.Name);
        }
    }
}

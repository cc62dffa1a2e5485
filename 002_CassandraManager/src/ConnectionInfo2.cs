/*
 * Holds connection settings: a host and a database name, both required to be non-null and fixed
 * after construction, plus three flags. Only the secondary and tertiary flags can be changed
 * later, through public setters.
 */
using System;

internal sealed class ConnectionInfo2
    {
        private string host;
        private string database;
        private bool primaryFlag;
        private bool secondaryFlag;
        private bool tertiaryFlag;
        /// <summary>
        /// The parameter order matters: the fourth argument sets the tertiary flag and the fifth
        /// sets the secondary flag, so a call with (host, db, a, b, c) gives secondary = c and
        /// tertiary = b. Empty strings pass the null checks.
        /// </summary>
        public ConnectionInfo2(string host, string database, bool primaryFlag, bool tertiaryFlag, bool secondaryFlag)
        {
            if (host == null)
            {
                throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704523));
            }
            if (database == null)
            {
                throw new ArgumentNullException(EmbeddedStringTable.GetString(1324705012));
            }
            this.SetHost(host);
            this.SetDatabase(database);
            this.SetPrimaryFlag(primaryFlag);
            this.SetSecondaryFlag(secondaryFlag);
            this.SetTertiaryFlag(tertiaryFlag);
        }

        public string GetHost()
        {
            return this.host;
        }
        /// <summary>
        /// This setter is private, so the host cannot change once the object is built; the same
        /// holds for the database and the primary flag.
        /// </summary>
        private void SetHost(string value)
        {
            this.host = value;
        }

        public string GetDatabase()
        {
            return this.database;
        }
        private void SetDatabase(string value)
        {
            this.database = value;
        }

        public bool GetPrimaryFlag()
        {
            return this.primaryFlag;
        }
        private void SetPrimaryFlag(bool value)
        {
            this.primaryFlag = value;
        }

        public bool GetSecondaryFlag()
        {
            return this.secondaryFlag;
        }
        public void SetSecondaryFlag(bool value)
        {
            this.secondaryFlag = value;
        }

        public bool GetTertiaryFlag()
        {
            return this.tertiaryFlag;
        }
        public void SetTertiaryFlag(bool value)
        {
            this.tertiaryFlag = value;
        }
    }

using ALRATO.Bson;

namespace SolbeDex.Cassandra.SQLLexer
{
}

/*
 * Generic holder of an Id fixed at construction and settable Data; ToString reports only the Id,
 * so Data never appears in its string form.
 */
namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class SimpleReEncryptionData<T, U>
    {
        public SimpleReEncryptionData(T id)
        {
            Id = id;
        }

        public U Data { get; set; }

        public T Id { get; }

        public override string ToString()
        {
            return $"Data Id: {Id}";
        }
    }
}

/*
 * Empty marker classes for iterator and range categories; they carry no state, so instances differ
 * only by type, and the copy constructors ignore their argument.
 */
namespace cliext
{
    internal class input_iterator_tag
    {
        /// <summary>
        /// There is nothing to copy, as the class has no fields.
        /// </summary>
        public input_iterator_tag(input_iterator_tag other)
        {
        }

        public input_iterator_tag()
        {
        }
    }

    internal class output_iterator_tag
    {
        public output_iterator_tag(output_iterator_tag other)
        {
        }

        public output_iterator_tag()
        {
        }
    }

    internal class _Int_iterator_tag
    {
        public _Int_iterator_tag(_Int_iterator_tag other)
        {
        }

        public _Int_iterator_tag()
        {
        }
    }

    /// <summary>
    /// These later tags offer only a parameterless constructor.
    /// </summary>
    internal class ForwardIteratorTag
    {
        public ForwardIteratorTag()
        {
        }
    }

    internal class BidirectionalIteratorTag
    {
        public BidirectionalIteratorTag()
        {
        }
    }

    internal class RandomAccessIteratorTag
    {
        public RandomAccessIteratorTag()
        {
        }
    }

    internal class InputRangeTag
    {
        public InputRangeTag()
        {
        }
    }

    internal class OutputRangeTag
    {
        public OutputRangeTag()
        {
        }
    }
}

/*
 * Holds two strings that are never null. The constructor rejects null on either side with
 * ArgumentNullException, and the private setters keep both values fixed afterwards.
 */
using System;

sealed class ValuePair {
    private string leftValue;
    private string rightValue;

    public ValuePair(string left, string right) {
        if (left == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704973));
        }
        if (right == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704950));
        }

        // Both nulls are checked before any assignment, so a failed call leaves no partly built
        // pair.
        SetRightValue(right);
        SetLeftValue(left);
    }

    public string GetLeftValue() {
        return leftValue;
    }

    private void SetLeftValue(string a) {
        leftValue = a;
    }

    public string GetRightValue() {
        return rightValue;
    }

    private void SetRightValue(string a) {
        rightValue = a;
    }
}

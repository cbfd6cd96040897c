/*
 * Restores stored strings in two ways: by flipping each character against 255, or by
 * Base64-decoding it into bytes and reading those bytes as UTF-16 little-endian text. Character
 * access, Base64 conversion and text decoding each go through a small non-inlined helper. A
 * separate comparer orders provider instances by their plugin's Cost.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;



////////////////////////////////////////////////////////////////

// Helpers to restore stored strings
internal static class StringDecoder {
   static bool firstFlag;
   static bool secondFlag;
   static bool thirdFlag;
   static bool fourthFlag;

   // Static constructor
   [MethodImpl(MethodImplOptions.NoInlining)]
   static StringDecoder() {
      firstFlag = false;
      secondFlag = false;
      thirdFlag = false;
   }
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static void Prepare(bool enabled) {
   }
   // Restores a string whose characters were stored inverted
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static string DecodeInverted(string text) {
      string result = "";
      for (int index = 0; index < text.Length; index++)
         result = string.Concat(result, (char)(255 - (byte)CharAt(text, index)));
      return result;
   }
   // Restores a string stored as Base64 encoded Unicode
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static string DecodeBase64(string text) {
      // Invalid Base64 makes Convert.FromBase64String throw FormatException, so no partial text is
      // returned.
      byte[] bytes = FromBase64(text);
      // Encoding.Unicode reads two bytes per character, low byte first.
      string decoded = (string)GetString(Encoding.Unicode, bytes, 0, bytes.Length);
      return (string)decoded;
   }
   // Stand-ins for missing routines that gave hidden texts: each returns one fixed placeholder.
   internal static string aj(string text) => "[hidden]";
   internal static string am(string text) => "[hidden]";
   internal static string FromBase64Text(string text) => "[hidden]";
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static int GetZero() {
      return 0;
   }
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static object GetNull() {
      return null;
   }
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static void DoNothing() {
   }
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static char CharAt(object text, int index) {
      return ((string)text)[index];
   }
   internal static bool AlwaysTrue() {
      return true;
   }
   internal static bool AlwaysFalse() {
      return false;
   }
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static byte[] FromBase64(object text) {
      return Convert.FromBase64String((string)text);
   }
   [MethodImpl(MethodImplOptions.NoInlining)]
   internal static object GetString(object encoding, byte[] bytes, int index, int count) {
      return ((Encoding)encoding).GetString(bytes, index, count);
   }
}

////////////////////////////////////////////////////////////////

namespace Dranefen.PluginsInterface.Searching {

   // Comparer class for sorting provider instances
   sealed class ProviderComparer : IComparer<ProviderInstance> {

      // Constructor
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ProviderComparer() {
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public int Compare(ProviderInstance left, ProviderInstance right) {
         // Sorts ascending by Cost, because Enum.CompareTo orders by the underlying numeric value,
         // so a lower Cost comes first. A null instance or a null Plugin on either side throws.
         return ((Enum)left.Plugin.Cost).CompareTo(right.Plugin.Cost);
      }

      internal static bool AlwaysTrue() {
         return true;
      }

      internal static bool AlwaysFalse() {
         return false;
      }
   }
}

/*
 * Stand-in for the mouse and its driver library "hts" (hts.dll): not the real driver.
 * It keeps the mouse's memory in the file that the environment variable HTS_DEVICE names.
 * HTS_DEVICE unset, or its file neither readable nor creatable: no mouse (status -1).
 * A new (or empty) file gets the factory settings, battery 100 and not charging.
 *
 * Build: gcc -shared -fPIC -o stubs/libhts.so stubs/hts.c
 *
 * The block that hts_init returns, 32-bit ints, offsets in bytes:
 *    0  handle of the open mouse (a pointer, 8 bytes; 0 when no session)
 *    8  status: 0 connected, -1 no mouse
 *   12  battery (percent)             16  charging (0/1)
 *   20  DPI stages in use (1-7)       24  current DPI stage (0-6)
 *   28  seven DPI values (28, 32, ... 52)
 *   56  seven stage colours 0xRRGGBB (56, 60, ... 80)
 *   84  LED on (0/1)                  88  LED effect (0 static, 1 breath)
 *   92  six key functions (92, 96, ... 112)
 *  116  polling rate (Hz)            120  debounce (ms)
 *  124  lift-off high (0/1)          128  angle snap (0/1)
 *  132  motion sync (0/1)
 * The file holds offsets 12 to 135 of the block as they are: 31 little-endian 32-bit ints,
 * so battery is at byte 0 of the file and charging at byte 4.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define MEMORY_INTS 31

struct hts_block
{
  FILE *handle;
  int32_t status;
  int32_t memory[MEMORY_INTS];
} __attribute__((packed));

enum
{
  BATTERY, CHARGING, DPI_COUNT, DPI_STAGE, DPI, COLOR = DPI + 7, LED_ON = COLOR + 7, LED_EFFECT,
  KEY, POLLING_RATE = KEY + 6, DEBOUNCE, LIFTOFF, ANGLE_SNAP, MOTION_SYNC
};

static struct hts_block block;

static void factory_settings(void)
{
  static const int32_t dpi[7] = { 400, 800, 1200, 1600, 2000, 4000, 8000 };
  static const int32_t key[6] = { 0, 1, 2, 3, 4, 10 };
  int i;
  block.memory[DPI_COUNT] = 7;
  block.memory[DPI_STAGE] = 0;
  for (i = 0; i < 7; i++)
  {
    block.memory[DPI + i] = dpi[i];
    block.memory[COLOR + i] = 0xB0C4DE;
  }
  block.memory[LED_ON] = 1;
  block.memory[LED_EFFECT] = 1;
  for (i = 0; i < 6; i++)
    block.memory[KEY + i] = key[i];
  block.memory[POLLING_RATE] = 1000;
  block.memory[DEBOUNCE] = 0;
  block.memory[LIFTOFF] = 0;
  block.memory[ANGLE_SNAP] = 0;
  block.memory[MOTION_SYNC] = 0;
}

/* Writes the block's memory back to the mouse. */
static void save(void)
{
  if (block.handle == NULL)
    return;
  rewind(block.handle);
  fwrite(block.memory, sizeof(block.memory), 1, block.handle);
  fflush(block.handle);
}

void hts_exit(void)
{
  if (block.handle != NULL)
    fclose(block.handle);
  block.handle = NULL;
}

struct hts_block *hts_init(void)
{
  const char *path = getenv("HTS_DEVICE");
  hts_exit();
  block.status = -1;
  if (path == NULL)
    return &block;
  block.handle = fopen(path, "r+b");
  if (block.handle == NULL)
    block.handle = fopen(path, "w+b");
  if (block.handle == NULL)
    return &block;
  block.status = 0;
  if (fread(block.memory, sizeof(block.memory), 1, block.handle) != 1)
  {
    block.memory[BATTERY] = 100;
    block.memory[CHARGING] = 0;
    factory_settings();
    save();
  }
  return &block;
}

void hts_set_default(void)
{
  factory_settings();
  save();
}

void hts_set_dpi_stage(int32_t stage)
{
  block.memory[DPI_STAGE] = stage;
  save();
}

void hts_set_dpi(int32_t stage, int32_t dpi)
{
  block.memory[DPI + stage] = dpi;
  save();
}

void hts_set_dpi_count(int32_t count)
{
  block.memory[DPI_COUNT] = count;
  save();
}

void hts_set_dpi_color(int32_t stage, int32_t rgb)
{
  block.memory[COLOR + stage] = rgb;
  save();
}

void hts_set_led(int32_t on, int32_t breath)
{
  block.memory[LED_ON] = on;
  block.memory[LED_EFFECT] = breath;
  save();
}

void hts_set_key(int32_t key, int32_t function)
{
  block.memory[KEY + key] = function;
  save();
}

void hts_set_polling_rate(int32_t hz)
{
  block.memory[POLLING_RATE] = hz;
  save();
}

void hts_set_debounce(int32_t ms)
{
  block.memory[DEBOUNCE] = ms;
  save();
}

void hts_set_liftoff(int32_t high)
{
  block.memory[LIFTOFF] = high;
  save();
}

void hts_set_angle_snap(int32_t on)
{
  block.memory[ANGLE_SNAP] = on;
  save();
}

void hts_set_motion_sync(int32_t on)
{
  block.memory[MOTION_SYNC] = on;
  save();
}
